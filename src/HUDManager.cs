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
}
