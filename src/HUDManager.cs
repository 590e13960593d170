using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Opens the HUD windows from their views (Resources/HUD/&lt;eHUD name&gt;), keeps them in opening
/// order, routes the buttons to them each frame and owns the focus (the EventSystem selection).
/// </summary>
public class HUDManager : MonoBehaviour
{
    public enum eHUD
    {
        title,
        infoPicture,
        dlgQuestOrder,
        questCompleted,
    };

    public enum eTargetSurface
    {
        HUD,
    };

    private static HUDManager s_instance;

    private List<HUDWndBase> m_windows = new List<HUDWndBase>();
    private HUDInputSwitcher m_inputSwitcher = new HUDInputSwitcher();
    private HashSet<HUDWndBase> m_noCursorWindows = new HashSet<HUDWndBase>();
    private EventSystem m_eventSystem;
    private Camera m_camera;

    public static HUDManager GetInstance()
    {
        if (s_instance == null)
        {
            new GameObject("HUDManager").AddComponent<HUDManager>();
        }
        return s_instance;
    }

    private void Awake()
    {
        s_instance = this;
        m_camera = gameObject.AddComponent<Camera>();
        GameObject eventSystem = new GameObject("EventSystem");
        eventSystem.transform.SetParent(transform, false);
        m_eventSystem = eventSystem.AddComponent<EventSystem>();
        eventSystem.AddComponent<HUDCtrlStandaloneInputModule>();
    }

    private void Update()
    {
        m_windows.RemoveAll(window => window == null);
        HUDInputSwitcher.UseResponse response = m_inputSwitcher.dispatch(m_windows);

        // An unused cancel presses the cancel button of the top window that takes input.
        if (!response.isUsed(InputController.ButtonType.Cancel)
            && InputController.GetInstance().getButtonState(InputController.ButtonType.Cancel).m_trigger)
        {
            for (int i = m_windows.Count - 1; i >= 0; i--)
            {
                if (m_windows[i].isInputActive())
                {
                    UnityEngine.UI.Button cancel = m_windows[i].getShortcutButtonCancel();
                    if (cancel != null && cancel.gameObject.activeInHierarchy && cancel.IsInteractable())
                    {
                        cancel.onClick.Invoke();
                    }
                    break;
                }
            }
        }
    }

    //----------

    /// <summary>
    /// Creates the window of in_hud from its view; in_cb gets its result when it closes.
    /// </summary>
    public HUDWndBase openHUD(eHUD in_hud, eTargetSurface in_surface, HUDWndBase.FinishDelegate in_cb = null)
    {
        GameObject prefab = Resources.Load<GameObject>("HUD/" + in_hud);
        GameObject go = Instantiate(prefab, transform, false);
        HUDWndBase window = go.GetComponent<HUDWndBase>();
        window.setFinishDelegate(in_cb);
        m_windows.Add(window);
        return window;
    }

    /// <summary>
    /// Called by a window when its close starts: it leaves the input order and drops the focus.
    /// </summary>
    public void onWindowClosing(HUDWndBase in_window)
    {
        m_windows.Remove(in_window);
        m_noCursorWindows.Remove(in_window);
        GameObject focused = GetFocusedControl();
        if (focused != null && isChildGameObject(focused, in_window.gameObject))
        {
            SetFocusControl(null);
        }
    }

    //----------

    public GameObject GetFocusedControl()
    {
        return m_eventSystem.currentSelectedGameObject;
    }

    public void SetFocusControl(GameObject in_target)
    {
        m_eventSystem.SetSelectedGameObject(in_target);
    }

    public static bool isChildGameObject(GameObject in_child, GameObject in_parent)
    {
        for (Transform t = in_child.transform; t != null; t = t.parent)
        {
            if (t.gameObject == in_parent)
            {
                return true;
            }
        }
        return false;
    }

    public Camera getCamera()
    {
        return m_camera;
    }

    /// <summary>
    /// The window draws its own focus highlight, so the HUD draws no cursor over it.
    /// </summary>
    public void inputFocusDisableDrawingCursor(HUDWndValueBase in_window)
    {
        m_noCursorWindows.Add(in_window);
    }


    //----------

    private static void playSE(string in_name)
    {
        Debug.Log("[sound] " + in_name);
    }

    public static void PlaySEDecide() { playSE("SE_DECIDE"); }
    public static void PlaySECancel() { playSE("SE_CANCEL"); }
    public static void PlaySEAlert() { playSE("SE_ALERT"); }
    public static void PlaySESelect() { playSE("SE_SELECT"); }

    // Opened by the event scripts

    /// <summary>
    /// The quest order dialog of in_questId; in_cb gets its result when it closes.
    /// </summary>
    public void dlgQuestOrderActive(int in_questId, HUDWndBase.FinishDelegate in_cb)
    {
        HUDWndDlgQuestOrder window = (HUDWndDlgQuestOrder)openHUD(eHUD.dlgQuestOrder, eTargetSurface.HUD, in_cb);
        window.setup(in_questId);
    }

    /// <summary>
    /// The quest completed notice of in_questId with its reward item.
    /// </summary>
    public void questCompletedActive(int in_questId, int in_rewardItemId, HUDWndBase.FinishDelegate in_cb)
    {
        HUDWndQuestCompleted window = (HUDWndQuestCompleted)openHUD(eHUD.questCompleted, eTargetSurface.HUD, in_cb);
        window.setup(in_questId, in_rewardItemId);
    }

    // Opened by the event scripts, written by the HUD branch (this branch keeps their callers
    // going: the field windows are not in it, and the credits end at once).
    public void statusActive(bool in_active, bool in_immediate) { }
    public void progressActive(bool in_active, bool in_immediate) { }
    public void fishingPointActive(bool in_active, int in_point) { }
    public void bagShortcutActive(HUDWndBagShortcut.DIParams in_params, HUDWndBase.FinishDelegate in_cb) { }
    public void bagShortcutInactive(bool in_immediate) { }
    public void mainMenuShortcutActive(HUDWndMainMenuShortcut.DIParams in_params, HUDWndBase.FinishDelegate in_cb) { }
    public void mainMenuShortcutInactive(bool in_immediate) { }
    public void dlgWinLActive(HUDWndDlgWinL.eMode in_mode, string[] in_texts, HUDWndBase.FinishDelegate in_cb) { }
    public void dlgWinLActiveWithCancelButton(HUDWndDlgWinL.eMode in_mode, string[] in_texts, HUDWndBase.FinishDelegate in_cb) { }
    public void dlgWinLSetIgnoreInputTime(float in_time) { }
    public void dlgSettingNameActive(HUDWndDlgSettingName.eTarget in_target, string in_name, HUDWndBase.FinishDelegate in_cb) { }
    public void dlgMiniScrollListActive(string in_title, HUDCtrlScrollList.eListType in_type, int in_index, HUDWndBase.FinishDelegate in_cb) { }
    public void strobeMessagePendCreatingByScript(bool in_pend) { }

    public void creditActive(HUDWndBase.FinishDelegate in_onFinished, System.Action in_onClose)
    {
        Debug.Log("Staff roll");
        in_onClose();
        in_onFinished(HUDRsltWnd.createDecide());
    }
}
