/*
 * Runs a message box in one of three layouts: a single confirm button, Yes/No with either button
 * focused first, or up to three labelled choices with an optional cancel. setup picks the layout
 * from the mode and the message id array, where entry 0 is the main text and entries 1 to 3 are
 * choice labels. An optional input lock can keep every button disabled for a number of seconds. It
 * counts down in UpdateImpl, then enables the buttons and focuses the remembered button. Each
 * button handler closes the window with its matching result.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDWndDlgWinL : HUDWndDlgBase
{
	/// <summary>
	/// decide shows one confirm button; yesNo and yesNoDefNo share one layout and differ only in
	/// which button is focused first; choice shows one to three labelled buttons.
	/// </summary>
	public enum eMode
	{
		decide,
		yesNo,
		yesNoDefNo,
		choice,
	};

	// ================================================================================ //
	[SerializeField, Tooltip("メインメッセージ")]
	private Text m_textMain = null;

	[SerializeField, Tooltip("確認モード用ゲームオブジェクト")]
	private GameObject m_baseDecide = null;

	[SerializeField, Tooltip("Yes/No用ゲームオブジェクト")]
	private GameObject m_baseYesNo = null;

	[SerializeField, Tooltip("三択用ゲームオブジェクト")]
	private GameObject m_baseChoice = null;

	[SerializeField, Tooltip("確認ボタン")]
	private Button m_buttonDecide = null;

	[SerializeField, Tooltip("YESボタン")]
	private Button m_buttonYes = null;

	[SerializeField, Tooltip("NOボタン")]
	private Button m_buttonNo = null;

	[SerializeField, Tooltip("汎用ボタン1")]
	private Button m_button1 = null;

	[SerializeField, Tooltip("汎用ボタンメッセージ1")]
	private Text m_textButton1 = null;

	[SerializeField, Tooltip("汎用ボタン2")]
	private Button m_button2 = null;

	[SerializeField, Tooltip("汎用ボタンメッセージ2")]
	private Text m_textButton2 = null;

	[SerializeField, Tooltip("汎用ボタン3")]
	private Button m_button3 = null;

	[SerializeField, Tooltip("汎用ボタンメッセージ3")]
	private Text m_textButton3 = null;

	[SerializeField, Tooltip("キャンセルボタン")]
	private Button m_buttonCancel = null;

	/// <summary>
	/// The mode actually in use after setup, which may have fallen back from choice to decide.
	/// </summary>
	private eMode		m_mode				= eMode.decide;
	/// <summary>
	/// The number of choice buttons shown, from 0 to 3; setAllButtonEnabled uses it to touch only
	/// those buttons.
	/// </summary>
	private	int			m_choiceButtonNum	= 0;
	/// <summary>
	/// When false the cancel button is hidden, never touched by setAllButtonEnabled, and cancel
	/// presses are ignored.
	/// </summary>
	private bool		m_useCancel			= false;
	/// <summary>
	/// Seconds left in the input lock; setup resets it to 0, so setIgnoreInputTime has to be called
	/// after setup.
	/// </summary>
	private	float		m_ignoreInputTime	= 0.0f;
	/// <summary>
	/// The button that gets focus at start and again when the lock ends; it follows the player's
	/// focus while the window is unlocked.
	/// </summary>
	private GameObject	m_currentFocus		= null;

	// ================================================================================ //

	public void setup(eMode in_mode, string[] in_msgIdAry, bool in_useCancel = false)
	{
		// まずはメインメッセージ
		if((in_msgIdAry.Length >= 1) && (in_msgIdAry[0] != string.Empty))
		{
			// The main message goes through MessageFix, while the choice labels below use only the
			// localised text.
			m_textMain.text = UITalkWindow.GetInstance().MessageFix(MessageData.GetLocal(in_msgIdAry[0]));
			this.m_textMain.gameObject.SetActive(true);
		}
		else
		{
			this.m_textMain.gameObject.SetActive(false);
		}

		// 選択肢が0個なら確認モードにしておく
		if((in_mode == eMode.choice) && (in_msgIdAry.Length <= 1))
		{
			// A choice request with no labels after the main text falls back to a confirm box;
			// e.g. an array holding only a message id shows one confirm button.
			in_mode = eMode.decide;
		}

		// キャンセルの使用指定
		if(in_useCancel == true)
		{
			if(m_buttonCancel != null)
			{
				m_buttonCancel.gameObject.SetActive(true);
			}
			m_useCancel = true;
		}
		else
		{
			if(m_buttonCancel != null)
			{
				m_buttonCancel.gameObject.SetActive(false);
			}
			m_useCancel = false;
		}

		// 操作不可用時間を設定
		m_ignoreInputTime = 0.0f;

		// モード毎に各種設定
		m_mode = in_mode;
		// Choice count and focus are cleared first so values from a previous setup can't carry
		// over.
		m_choiceButtonNum = 0;
		m_currentFocus = null;
		switch(in_mode)
		{
		// 確認モード
		case eMode.decide:
			m_baseDecide.SetActive(true);
			m_baseYesNo.SetActive(false);
			m_baseChoice.SetActive(false);
			// Each branch picks the initial focus, which StartImpl or the end of the lock then
			// applies.
			m_currentFocus = m_buttonDecide.gameObject;
			break;

		// Yes/No
		case eMode.yesNo:
		case eMode.yesNoDefNo:
			m_baseDecide.SetActive(false);
			m_baseYesNo.SetActive(true);
			m_baseChoice.SetActive(false);
			// デフォルトでYESかNOか
			if(in_mode == eMode.yesNo)
			{
				m_currentFocus = m_buttonYes.gameObject;
			}
			else
			{
				// yesNoDefNo differs from yesNo only here, so a cautious question starts on No.
				m_currentFocus = m_buttonNo.gameObject;
			}
			break;

		// 選択肢
		case eMode.choice:
			m_baseDecide.SetActive(false);
			m_baseYesNo.SetActive(false);
			m_baseChoice.SetActive(true);
			// One button per label after the main text, capped at 3, e.g. ["q","a","b"] gives 2
			// buttons, and the third is hidden below.
			m_choiceButtonNum = in_msgIdAry.Length - 1;
			if(m_choiceButtonNum < 0)
			{
				m_choiceButtonNum = 0;
			}
			else if(m_choiceButtonNum > 3)
			{
				m_choiceButtonNum = 3;
			}
			if(in_msgIdAry.Length >= 2)
			{
				m_button1.gameObject.SetActive(true);
				// メッセージセット
				m_textButton1.text = MessageData.GetLocal(in_msgIdAry[1]);
				// フォーカス設定
				m_currentFocus = m_button1.gameObject;

				// navigation無効化
				var selectable = m_button1.gameObject.GetComponent<Selectable>();
				// A lone first button gets no navigation; the two- and three-button branches below
				// replace this with explicit links.
				var navigation = new Navigation();
				navigation.mode = UnityEngine.UI.Navigation.Mode.None;
				navigation.selectOnDown = null;
				navigation.selectOnUp = null;
				navigation.selectOnLeft = null;
				navigation.selectOnRight = null;
				selectable.navigation = navigation;
			}
			else
			{
				m_button1.gameObject.SetActive(false);
			}
			if(in_msgIdAry.Length >= 3)
			{
				m_button2.gameObject.SetActive(true);
				// メッセージセット
				m_textButton2.text = MessageData.GetLocal(in_msgIdAry[2]);
				// ナビゲーション設定
				var selectable1 = m_button1.gameObject.GetComponent<Selectable>();
				var navigation1 = new Navigation();
				var selectable2 = m_button2.gameObject.GetComponent<Selectable>();
				var navigation2 = new Navigation();

				// With two buttons both up and down move to the other one, so navigation wraps
				// between them.
				navigation1.mode = Navigation.Mode.Explicit;
				navigation1.selectOnDown = selectable2;
				navigation1.selectOnUp = selectable2;
				navigation1.selectOnLeft = null;
				navigation1.selectOnRight = null;
				selectable1.navigation = navigation1;

				navigation2.mode = Navigation.Mode.Explicit;
				navigation2.selectOnDown = selectable1;
				navigation2.selectOnUp = selectable1;
				navigation2.selectOnLeft = null;
				navigation2.selectOnRight = null;
				selectable2.navigation = navigation2;
			}
			else
			{
				m_button2.gameObject.SetActive(false);
			}
			if(in_msgIdAry.Length >= 4)
			{
				m_button3.gameObject.SetActive(true);
				// メッセージセット
				m_textButton3.text = MessageData.GetLocal(in_msgIdAry[3]);
				// ナビゲーション設定
				var selectable1 = m_button1.gameObject.GetComponent<Selectable>();
				var navigation1 = new Navigation();
				var selectable2 = m_button2.gameObject.GetComponent<Selectable>();
				var navigation2 = new Navigation();
				var selectable3 = m_button3.gameObject.GetComponent<Selectable>();
				var navigation3 = new Navigation();

				// With three buttons down runs 1 to 2 to 3 and back to 1, and up runs the other
				// way, so the cursor wraps at both ends.
				navigation1.mode = Navigation.Mode.Explicit;
				navigation1.selectOnDown = selectable2;
				navigation1.selectOnUp = selectable3;
				navigation1.selectOnLeft = null;
				navigation1.selectOnRight = null;
				selectable1.navigation = navigation1;

				navigation2.mode = Navigation.Mode.Explicit;
				navigation2.selectOnDown = selectable3;
				navigation2.selectOnUp = selectable1;
				navigation2.selectOnLeft = null;
				navigation2.selectOnRight = null;
				selectable2.navigation = navigation2;

				navigation3.mode = Navigation.Mode.Explicit;
				navigation3.selectOnDown = selectable1;
				navigation3.selectOnUp = selectable2;
				navigation3.selectOnLeft = null;
				navigation3.selectOnRight = null;
				selectable3.navigation = navigation3;
			}
			else
			{
				m_button3.gameObject.SetActive(false);
			}
			break;
		}
	}

	public void setIgnoreInputTime(float in_time)
	{
		m_ignoreInputTime = in_time;
		// Before Start the buttons are left alone, and StartImpl disables them if time is still
		// left; after Start they are disabled at once.
		if(this.isStarted() && (in_time > 0.0f))
		{
			// ボタンの状態を調整
			this.setAllButtonEnabled(false);
		}
	}

	protected override void StartImpl()
	{
		base.StartImpl();

		// 操作無効時間が残っているか
		if(m_ignoreInputTime > 0.0f)
		{
			// ボタンの状態を調整
			this.setAllButtonEnabled(false);
		}
		else
		{
			// Startの直後なので強制グローバルフォーカスを行う
			if(m_currentFocus != null)
			{
				// Focus is given here only when there is no lock; otherwise it is deferred until
				// the lock runs out in UpdateImpl.
				HUDManager.GetInstance().SetFocusControl(m_currentFocus);
			}
		}
	}

	protected override void UpdateImpl()
	{
		base.UpdateImpl();

		// 操作無効時間の経過処理
		if(m_ignoreInputTime > 0.0f)
		{
			// The lock counts down by frame time, and the buttons are disabled again on every
			// frame while time remains.
			m_ignoreInputTime -= Time.deltaTime;
			// まだ無効時間が残っている場合は、ボタンの状態を調整して終了
			if(m_ignoreInputTime > 0.0f)
			{
				this.setAllButtonEnabled(false);
			}
			else
			{
				// 操作無効時間を終了、ボタンの状態を調整
				this.setAllButtonEnabled(true);
				// Clearing to exactly 0 sends later frames to the focus-tracking branch instead of
				// re-enabling the buttons each frame.
				m_ignoreInputTime = 0.0f;

				// Updateと言う微妙処理なので、念のためグローバルフォーカスを行う
				if(m_currentFocus != null)
				{
					HUDManager.GetInstance().SetFocusControl(m_currentFocus);
				}
			}
		}
		else
		{
			// 現在のフォーカスを保持しておく
			GameObject focusedGameObject = HUDManager.GetInstance().GetFocusedControl();
			// Only a focused object inside this window is remembered, so focus moving to other HUD
			// elements does not change the button restored after a lock.
			if((focusedGameObject != null) && (m_currentFocus != focusedGameObject) && HUDManager.isChildGameObject(this.gameObject, focusedGameObject))
			{
				m_currentFocus = focusedGameObject;
			}
		}
	}

	// ボタンのセットアップ
	private void setAllButtonEnabled(bool in_enabled)
	{
		// まずはキャンセル設定
		if((m_useCancel == true) && (m_buttonCancel != null))
		{
			// The cancel button is touched only when it is in use, since otherwise it is hidden.
			m_buttonCancel.interactable = in_enabled;
		}
		// モード毎に希望する状態にしておく
		switch(m_mode)
		{
		// 確認モード
		case eMode.decide:
			m_buttonDecide.interactable = in_enabled;
			break;

		// Yes/No
		case eMode.yesNo:
		case eMode.yesNoDefNo:
			m_buttonYes.interactable = in_enabled;
			m_buttonNo.interactable = in_enabled;
			break;

		// 選択肢
		case eMode.choice:
			// The nested checks touch only the buttons that choice mode showed, e.g. with 2
			// choices the hidden third button is left as it was.
			if(m_choiceButtonNum >= 1)
			{
				m_button1.interactable = in_enabled;
				if(m_choiceButtonNum >= 2)
				{
					m_button2.interactable = in_enabled;
					if(m_choiceButtonNum >= 3)
					{
						m_button3.interactable = in_enabled;
					}
				}
			}
			break;
		}
	}

	public void OnDecideButton()
	{
		// Each handler passes its own result when closing, then plays the decide sound.
		closeHUD(false, HUDRsltWndDlgWinL.createDecide());
		HUDManager.PlaySEDecide();
	}

	public void OnYesButton()
	{
		closeHUD(false, HUDRsltWndDlgWinL.createYes());
		HUDManager.PlaySEDecide();
	}

	public void OnNoButton()
	{
		closeHUD(false, HUDRsltWndDlgWinL.createNo());
		HUDManager.PlaySEDecide();
	}

	public void OnItem1Button()
	{
		closeHUD(false, HUDRsltWndDlgWinL.createItem1());
		HUDManager.PlaySEDecide();
	}

	public void OnItem2Button()
	{
		closeHUD(false, HUDRsltWndDlgWinL.createItem2());
		HUDManager.PlaySEDecide();
	}

	public void OnItem3Button()
	{
		closeHUD(false, HUDRsltWndDlgWinL.createItem3());
		HUDManager.PlaySEDecide();
	}

    protected override bool enableReceiveInputImpl()
    {
        return true;
    }

    protected override bool receiveInputImpl(HUDInputSwitcher.UseResponse io_response, HUDInputSwitcher.InputState in_state)
    {
        // yes/noはキャンセルでno扱い
        if (m_mode == eMode.yesNo || m_mode == eMode.yesNoDefNo)
        {
            // In Yes/No mode a cancel press is consumed and clicks No, so the caller gets a No
            // result rather than a cancel; other modes leave the button unhandled.
            if (in_state.getButtonState(InputController.ButtonType.Cancel).m_trigger)
            {
                io_response.useButton(InputController.ButtonType.Cancel);
                clickButton(m_buttonNo);
                return true;
            }
        }
        return receiveDecide(io_response, in_state);
    }

    public override void OnCancelButton()
	{
		// キャンセルは無効だったら無効
		if(m_useCancel)
		{
			// Cancel only closes the window when setup enabled it; otherwise the press is dropped.
			base.OnCancelButton();
		}
	}
}
