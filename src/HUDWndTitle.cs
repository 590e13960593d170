/*
 * Runs the title menu with a new game button and, when any of three save slots holds data, a load
 * game button. StartImpl hides the unused buttons, wires key navigation for the visible ones, and
 * puts the cursor on load game if saves exist, otherwise on new game. Each update first moves
 * focus to the button under the mouse once the mouse has moved far enough. It then syncs the
 * Animator highlight triggers with whatever HUDManager has focused. Choosing a button plays the
 * decide sound and closes the window with a result naming the choice.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class HUDWndTitle : HUDWndValueBase
{
    [SerializeField, Tooltip("新規で開始ボタン")]
    private Button m_buttonNewGame = null;
    [SerializeField, Tooltip("ロードボタン")]
    private Button m_buttonLoadGame = null;
    [SerializeField, Tooltip("アプリ終了ボタン")]
    private Button m_buttonShutdown = null;

    [SerializeField, Tooltip("フルスクリーン/ウィンドウ切り変えの親ゲームオブジェクト")]
    private GameObject m_goFullWindow = null;
    [SerializeField, Tooltip("フルスクリーン化ボタン")]
    private Button m_buttonToFullScreen = null;
    [SerializeField, Tooltip("ウィンドウ化ボタン")]
    private Button m_buttonToWindowed = null;
    [SerializeField, Tooltip("解像度のテキスト")]
    private Text m_textResolution = null;

    [SerializeField, Tooltip("デバッグスタートボタン")]
    private Button m_buttonDebugStart = null;
    [SerializeField, Tooltip("言語設定ボタン")]
    private Button m_buttonLanguage = null;

    [SerializeField, Tooltip("ウィンドウ起動時の解像度一覧")]
    private Vector2[] m_windowResolutionAry = null;

    //---

    private enum eButton
    {
        newGame,
        loadGame,
        changeResolution,
        shutdown,
        debugStart,
        language ,
    };

    /// <summary>
    /// The order used when scanning buttons for highlighting and mouse hits. When the current
    /// button is not under the mouse, the first hit in this order wins.
    /// </summary>
    private eButton[] m_buttonArray = new eButton[]
    {
        eButton.newGame,
        eButton.loadGame,
        eButton.changeResolution,
        eButton.shutdown,
        eButton.debugStart,
        eButton.language,
    };

    //---

    private bool m_isPause;

    /// <summary>
    /// Set in StartImpl. While it is false, getButton hides the load button from every lookup.
    /// </summary>
    private bool m_existLoadingData;

    private eButton m_lastSelectedButton;
    /// <summary>
    /// Stays false until a mouse position has been recorded, either since start or since the
    /// application last lost focus.
    /// </summary>
    private bool m_getFirstMousePos;
    /// <summary>
    /// Mouse position at the last accepted move, used as the reference point for the movement
    /// threshold.
    /// </summary>
    private Vector2 m_lastMousePosInButton = Vector2.zero;

    private int m_resolutionIndex;

    //----------------------

    public HUDWndTitle()
    {
    }

    private Button getButton(eButton in_button)
    {
        // Only newGame, and loadGame when save data exists, map to a button. Every other value
        // gives null, so the cursor, hit and focus code only ever deal with those two.
        switch (in_button)
        {
            case eButton.newGame: return m_buttonNewGame;
            case eButton.loadGame: return m_existLoadingData ? m_buttonLoadGame : null;
            case eButton.changeResolution: return null;
			case eButton.shutdown: return null;
            case eButton.debugStart: return null;
            case eButton.language: return null;
            default: return null;
        }
    }

    private bool setCursor(eButton in_button)
    {
        // Returns false without changing anything when the value has no button, for example
        // loadGame with no save data.
        Button button = getButton(in_button);

        if (button != null)
        {
            HUDManager.GetInstance().SetFocusControl(button.gameObject);

            // アニメーターのボタン変更.

            for (int i = 0; i < m_buttonArray.Length; i++)
            {
                eButton curButton = m_buttonArray[i];

                if (curButton == in_button)
                {
                    continue;
                }

                Button eachButton = getButton(curButton);

                if (eachButton == null)
                {
                    continue;
                }

                Animator eachAnimator = eachButton.gameObject.GetComponent<Animator>();

                if (eachAnimator == null)
                {
                    continue;
                }

                // Resetting the opposite trigger clears one that may still be pending, so the
                // button does not switch back on a later Animator update.
                eachAnimator.ResetTrigger("Highlighted");
                eachAnimator.SetTrigger("Normal");
            }

            Animator animator = button.gameObject.GetComponent<Animator>();
            if (animator != null)
            {
                animator.ResetTrigger("Normal");
                animator.SetTrigger("Highlighted");
            }

            m_lastSelectedButton = in_button;

            return true;
        }

        return false;
    }

    private eButton getButtonFromGameObject(GameObject in_target, eButton in_cur)
    {
        for (int i = 0; i < m_buttonArray.Length; i++)
        {
            eButton buttonName = m_buttonArray[i];

            Button button = getButton(buttonName);

            if (button != null && button.gameObject == in_target)
            {
                return buttonName;
            }
        }

        // If focus is on any other object, the current button is returned, and updateCursor then
        // changes nothing.
        return in_cur;
    }

    //---

    private bool isInButton(Camera in_camera, Vector2 in_pos, RectTransform in_rt)
    {
        if (in_rt != null)
        {
            Vector2 pos;
            if (in_camera != null)
            {
                RectTransformUtility.ScreenPointToLocalPointInRectangle(in_rt, in_pos, in_camera, out pos);
            }
            else
            {
                pos = (Vector2)in_rt.InverseTransformPoint(in_pos);
            }
            return in_rt.rect.Contains(pos);
        }

        return false;
    }

    private bool isButtonValid(eButton in_tar)
    {
        Button button = getButton(in_tar);

        if (button != null)
        {
            return button.gameObject.activeSelf;
        }

        return false;
    }

    private eButton getHitButton(Vector2 in_pos, eButton in_cur)
    {
        Camera windowCam = HUDManager.GetInstance().getCamera();

        // The current button is tested first, so where buttons overlap the cursor stays where it
        // is.
        if (isButtonValid(in_cur) && isInButton(windowCam, in_pos, getButton(in_cur).gameObject.GetComponent<RectTransform>()))
        {
            return in_cur;
        }

        for (int i = 0; i < m_buttonArray.Length; i++)
        {
            eButton tar = m_buttonArray[i];

            if (tar == in_cur)
            {
                continue;
            }

            if (!isButtonValid(tar))
            {
                continue;
            }

            if (isInButton(windowCam, in_pos, getButton(tar).gameObject.GetComponent<RectTransform>()))
            {
                return tar;
            }
        }
        return in_cur;
    }

    private bool isExistAnySaveData()
    {
        SaveDataManager saveDataMgr = SaveDataManager.GetInstance();
        // Save slots 0 to 2 are checked, and data in any one of them enables load game.
        for (int i = 0; i < 3; i++)
        {
            if (saveDataMgr.IsExist(i))
            {
                return true;
            }
        }

        return false;
    }

    //---

    protected override void StartImpl()
    {
        HUDManager.GetInstance().inputFocusDisableDrawingCursor(this);

        if (m_buttonShutdown != null)
        {
            m_buttonShutdown.gameObject.SetActive(false);
        }

        if (m_goFullWindow != null)
        {
            m_goFullWindow.SetActive(false);
        }

        if (isExistAnySaveData())
        {
            m_existLoadingData = true;
            // m_existLoadingData is set before setCursor, which can only find the load button
            // because the flag is already true.
            setupNavigationWhenExistingSaveData();
            setCursor(eButton.loadGame);
        }
        else
        {
            m_existLoadingData = false;
            // With no saves, the load button is hidden and new game gets no key navigation.
            m_buttonLoadGame.gameObject.SetActive(false);
            setupNavigationWhenNotingSaveData();
            setCursor(eButton.newGame);
        }

        m_buttonDebugStart.gameObject.SetActive(false);

        // いつか使うときにはltを追加する必要がある.
        m_buttonLanguage.gameObject.SetActive(false);

        base.StartImpl();
    }

    //---

    protected override void UpdateImpl()
    {
        updateMousePosToFocus();

        updateCursor();

        base.UpdateImpl();
    }

    private void updateMousePosToFocus()
    {
        if (Input.mousePresent)
        {
            if (m_isPause)
            {
                m_getFirstMousePos = false;
            }
            else
            {
                Vector2 pos = Input.mousePosition;

                // 300 is a squared distance, about 17 pixels: a move of 10 px on each axis gives
                // 200 and is ignored, while 15 px on each gives 450 and is taken. The first sample
                // after start or after regaining focus is only recorded, so focus does not jump to
                // wherever the mouse happens to be.
                if (!m_getFirstMousePos || (pos - m_lastMousePosInButton).sqrMagnitude > 300) // 300は小さ過ぎると端末&マウスの微振動で拾ってしまい.大きすぎると反応しない時がありそう.
                {
                    if (m_getFirstMousePos)
                    {
                        eButton tarButton = getHitButton(pos, m_lastSelectedButton);

                        if (tarButton != m_lastSelectedButton)
                        {
                            // Focus is only moved through HUDManager here. updateCursor picks up
                            // the change on the same frame and sets the highlight.
                            HUDManager.GetInstance().SetFocusControl(getButton(tarButton).gameObject);
                            HUDManager.PlaySESelect();
                        }
                    }

                    m_getFirstMousePos = true;
                    m_lastMousePosInButton = pos;
                }
            }
        }
    }

    //---

    private void updateCursor()
    {
        HUDManager hudMgr = HUDManager.GetInstance();

        GameObject target = hudMgr.GetFocusedControl();
        if (target != null)
        {
            eButton tarButton = getButtonFromGameObject(target, m_lastSelectedButton);

            if (tarButton != m_lastSelectedButton)
            {
                setCursor(tarButton);
            }
        }
    }

    //---

    // 開始ボタンの通知.
    public void OnNewGame()
    {
        HUDManager.PlaySEDecide();

        closeHUD(false, HUDRsltWndTitle.create(HUDRsltWndTitle.eSelected.newGame));
    }

    // ロードボタンの通知.
    public void OnLoadGame()
    {
        HUDManager.PlaySEDecide();

        closeHUD(false, HUDRsltWndTitle.create(HUDRsltWndTitle.eSelected.loadGame));
    }

    // 終了ボタンの通知.
    public void OnShutdown()
    {
    }

    public void OnDebugStart()
    {
        HUDManager.PlaySEAlert();
    }

    public void OnLanguage()
    {
        HUDManager.PlaySEAlert();
    }

    public void OnChangeToWindowed()
    {
    }

    public void OnChangeToFullscreen()
    {
    }

    //----------------------

    private void setupNavigationWhenExistingSaveData()
    {
        UnityEngine.UI.Navigation newNaviNew;

        newNaviNew = new UnityEngine.UI.Navigation();
        newNaviNew.mode = UnityEngine.UI.Navigation.Mode.Explicit;
        newNaviNew.selectOnLeft = null;
        newNaviNew.selectOnRight = null;
        newNaviNew.selectOnUp = m_buttonLoadGame;
        // Up and down both lead to the other button, so either key toggles between the two.
        newNaviNew.selectOnDown = m_buttonLoadGame;

        m_buttonNewGame.navigation = newNaviNew;

        UnityEngine.UI.Navigation newNavi;

        newNavi = new UnityEngine.UI.Navigation();
        newNavi.mode = UnityEngine.UI.Navigation.Mode.Explicit;
        newNavi.selectOnLeft = null;
        newNavi.selectOnRight = null;
        newNavi.selectOnUp = m_buttonNewGame;
        newNavi.selectOnDown = m_buttonNewGame;
        m_buttonLoadGame.navigation = newNavi;
    }

    private void setupNavigationWhenNotingSaveData()
    {
        UnityEngine.UI.Navigation newNavi;

        newNavi = new UnityEngine.UI.Navigation();
        // Mode None gives the lone new game button no key navigation at all.
        newNavi.mode = UnityEngine.UI.Navigation.Mode.None;
        newNavi.selectOnLeft = null;
        newNavi.selectOnRight = null;
        newNavi.selectOnUp = null;
        newNavi.selectOnDown = null;
        m_buttonNewGame.navigation = newNavi;
    }

    //----------------------

    private void OnApplicationFocus(bool in_hasFocus)
    {
        // Losing focus or pausing sets m_isPause, which makes the next mouse sample a fresh
        // reference point instead of a move.
        m_isPause = !in_hasFocus;
    }

    private void OnApplicationPause(bool in_pauseStatus)
    {
        m_isPause = in_pauseStatus;
    }
}
