/*
 * Credits window. On awake it re-anchors and rescales itself against the HUD manager's rect, and
 * turns off scheduled BGM if it was on. On start it records the current BGM ID, plays BGM 25 and
 * slows both animators to 0.7 speed. Input is swallowed until Action and Cancel have each been
 * seen released. After that, a fresh Action or Cancel press, or the animator's begin-play
 * callback, closes it as a cancel. The first close restores the BGM schedule and calls the close
 * delegate, and the closed callback replays the recorded BGM.
 */
using System;
using UnityEngine;

public class HUDWndCredit : HUDWndValueBase, HUDMdlAnimatorTriggerBeginPlaing.ReceiverInterface
{
	public delegate void CloseDelegate();

	[SerializeField]
	[Tooltip("開閉用のアニメータ")]
	private Animator m_anmWork;

	[SerializeField]
	[Tooltip("演出用のアニメータ")]
	private Animator m_anmEfc;

	private bool m_ignoreActionTriggerWhileReleased;

	private bool m_ignoreCanceledTriggerWhileReleased;

	private bool m_canceled;

	private int m_enterBGM;

	private HUDWndCredit.CloseDelegate m_closeDelegate;

	private bool m_revertBGMToEnable;

	public void setCloseDelegate(HUDWndCredit.CloseDelegate in_closeDelegate)
	{
		this.m_closeDelegate = in_closeDelegate;
	}

	protected override void AwakeImpl()
	{
		RectTransform rect = base.gameObject.GetComponent<RectTransform>();
		RectTransform managerRect = HUDManager.GetInstance().gameObject.GetComponent<RectTransform>();
		// Dividing by the manager's scale offsets it: with a manager scale of 0.5 the local scale
		// becomes 2.2.
		rect.localScale = new Vector3(1.1f / managerRect.localScale.x, 1.1f / managerRect.localScale.y, 1f);
		// The anchors mirror the manager's margins outward: manager anchors (0.1, 0.1) to (0.9,
		// 0.9) give (-0.1, -0.1) to (1.1, 1.1).
		rect.anchorMin = -managerRect.anchorMin;
		rect.anchorMax = Vector2.one * 2f - managerRect.anchorMax;
		base.AwakeImpl();
		// A button still held from the previous screen must be released first, so it cannot close
		// the credits at once.
		this.m_ignoreActionTriggerWhileReleased = true;
		this.m_ignoreCanceledTriggerWhileReleased = true;
		SoundScheduleManager soundSchedule = SoundScheduleManager.GetInstance();
		if (soundSchedule.IsEnableBgmSchedule())
		{
			soundSchedule.SetEnableBgmSchedule(false);
			// Remembered so that only a schedule this window turned off is turned back on at
			// close.
			this.m_revertBGMToEnable = true;
		}
	}

	protected override void StartImpl()
	{
		base.StartImpl();
		BgmManager bgm = BgmManager.GetInstance();
		// Read before Play replaces it, so onClosed can return to the BGM that was playing on
		// entry.
		this.m_enterBGM = bgm.GetID();
		bgm.Play(25, -1f, null);
		float animatorSpeed = 0.7f;
		if (this.m_anmWork != null)
		{
			this.m_anmWork.speed = animatorSpeed;
		}
		if (this.m_anmEfc != null)
		{
			this.m_anmEfc.speed = animatorSpeed;
		}
	}

	protected override void onClosed()
	{
		BgmManager.GetInstance().Play(this.m_enterBGM, -1f, null);
	}

	protected override void onExecFirstClose()
	{
		if (this.m_revertBGMToEnable)
		{
			SoundScheduleManager.GetInstance().SetEnableBgmSchedule(true);
			this.m_revertBGMToEnable = false;
		}
		if (this.m_closeDelegate != null)
		{
			this.m_closeDelegate();
		}
	}

	public void OnBeginPlay()
	{
		base.closeHUD(false, HUDRsltWnd.createCancel());
	}

	protected override bool enableReceiveInputImpl()
	{
		return true;
	}

	protected override bool receiveInputImpl(HUDInputSwitcher.UseResponse response, HUDInputSwitcher.InputState in_state)
	{
		// While the button stays held, input is consumed and nothing else is checked; the first
		// frame it is up clears the flag for good.
		if (this.m_ignoreActionTriggerWhileReleased)
		{
			if (in_state.getButtonState(InputController.ButtonType.Action).m_pressed)
			{
				return true;
			}
			this.m_ignoreActionTriggerWhileReleased = false;
		}
		if (this.m_ignoreCanceledTriggerWhileReleased)
		{
			if (in_state.getButtonState(InputController.ButtonType.Cancel).m_pressed)
			{
				return true;
			}
			this.m_ignoreCanceledTriggerWhileReleased = false;
		}
		// Only a new trigger of Action or Cancel gets past here; anything else is consumed with no
		// effect.
		if (!in_state.getButtonState(InputController.ButtonType.Action).m_trigger)
		{
			if (!in_state.getButtonState(InputController.ButtonType.Cancel).m_trigger)
			{
				return true;
			}
		}
		// The flag stops a second trigger from playing the cancel sound and closing again.
		if (!this.m_canceled)
		{
			this.m_canceled = true;
			HUDManager.PlaySECancel();
			base.closeHUD(false, HUDRsltWnd.createCancel());
		}
		return true;
	}
}
