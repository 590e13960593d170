/*
 * Shows a single reusable dialog that is created on first request. Awake builds a message Text and
 * three child buttons, wires each click to finish with its result, and hides the object.
 * DialogStart stores the callback, shows Yes/No or OK by type, remembers the previous focus and
 * focuses the default button. Update turns Cancel into No and Action into a click on the focused
 * button; finish hides the dialog, restores focus and calls the callback.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The system dialog: a question with Yes and No (0 and 1), or with one OK button (0).
/// </summary>
public class DialogManager : MonoBehaviour
{
    public enum DIALOG_TYPE
    {
        YN,
        YNdefaultN,
        DESIDE,
    };

    private static DialogManager s_instance;

    private Text m_message;
    private Button[] m_buttons = new Button[3];
    private System.Action<int, object> m_callback;
    private int m_startFrame;
    private GameObject m_focusBefore;

    public static DialogManager GetInstanse()
    {
        // AddComponent runs Awake at once, which sets s_instance before the return.
        if (s_instance == null)
        {
            new GameObject("DialogManager").AddComponent<DialogManager>();
        }
        return s_instance;
    }

    private void Awake()
    {
        s_instance = this;
        m_message = child("DialogMessage").AddComponent<Text>();
        m_buttons[0] = button("DialogYes", "DIALOG_YES", 0);
        m_buttons[1] = button("DialogNo", "DIALOG_NO", 1);
        m_buttons[2] = button("DialogOK", "DIALOG_OK", 0);
        gameObject.SetActive(false);
    }

    private GameObject child(string in_name)
    {
        GameObject go = new GameObject(in_name);
        go.transform.SetParent(transform, false);
        return go;
    }

    private Button button(string in_name, string in_label, int in_result)
    {
        GameObject go = child(in_name);
        Button btn = go.AddComponent<Button>();
        go.AddComponent<Text>().text = MessageData.GetLocal(in_label);
        // The lambda captures in_result: Yes and OK report 0, No reports 1.
        btn.onClick.AddListener(() => finish(in_result));
        return btn;
    }

    /// <summary>
    /// Shows the question in_text[0]; in_cb(choice, null) when a button is pressed, and the focus
    /// goes back where it was.
    /// </summary>
    public void DialogStart(string[] in_text, System.Action<int, object> in_cb, DIALOG_TYPE in_type)
    {
        m_callback = in_cb;
        m_message.text = in_text.Length > 0 ? MessageData.GetLocal(in_text[0]) : "";
        bool isOk = in_type == DIALOG_TYPE.DESIDE;
        m_buttons[0].gameObject.SetActive(!isOk);
        m_buttons[1].gameObject.SetActive(!isOk);
        m_buttons[2].gameObject.SetActive(isOk);
        gameObject.SetActive(true);
        m_startFrame = Time.frameCount;
        m_focusBefore = HUDManager.GetInstance().GetFocusedControl();
        // Default focus is OK for DESIDE, No for YNdefaultN, and Yes otherwise.
        Button focus = isOk ? m_buttons[2] : m_buttons[in_type == DIALOG_TYPE.YNdefaultN ? 1 : 0];
        HUDManager.GetInstance().SetFocusControl(focus.gameObject);
    }

    /// <summary>
    /// From the frame after the dialog shows: cancel answers No, as HUDWndDlgWinL does; decide
    /// presses the focused button (Return is left to the EventSystem, which submits it).
    /// </summary>
    private void Update()
    {
        // Ignores the opening frame so the press that opened the dialog is not read as an answer.
        if (Time.frameCount == m_startFrame)
        {
            return;
        }
        InputController input = InputController.GetInstance();
        GameObject focused = HUDManager.GetInstance().GetFocusedControl();
        // Acts only when No is visible, so an OK dialog ignores Cancel.
        if (m_buttons[1].gameObject.activeSelf && input.getButtonState(InputController.ButtonType.Cancel).m_trigger)
        {
            m_buttons[1].onClick.Invoke();
        }
        else if (focused != null && focused.transform.parent == transform && !Input.GetButtonDown("Submit")
            && input.getButtonState(InputController.ButtonType.Action).m_trigger)
        {
            // The focused control must be a direct child and Submit must not be pressed this
            // frame, so the EventSystem's own submit is not doubled.
            focused.GetComponent<Button>().onClick.Invoke();
        }
    }

    private void finish(int in_result)
    {
        gameObject.SetActive(false);
        HUDManager.GetInstance().SetFocusControl(m_focusBefore);
        System.Action<int, object> cb = m_callback;
        // Cleared before the call, so a callback that opens another dialog keeps its new callback.
        m_callback = null;
        if (cb != null)
        {
            cb(in_result, null);
        }
    }
}
