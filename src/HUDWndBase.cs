using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of every HUD window. HUDManager creates the window from its view (Awake runs AwakeImpl at
/// once), the opener sets it up, the next frame runs StartImpl and every frame after UpdateImpl.
/// closeHUD runs onExecFirstClose, then (after one frame of close animation, or at once when
/// immediate) hands the result to the FinishDelegate, runs onClosed and destroys the window.
/// </summary>
public class HUDWndBase : MonoBehaviour
{
    public delegate void FinishDelegate(HUDRsltWnd in_result);

    [SerializeField, Tooltip("キャンセルボタン")]
    protected Button m_shortcutButtonCancel = null;

    private FinishDelegate m_finishDelegate;
    private bool m_isStarted;
    private bool m_isClosing;
    private bool m_isFinished;
    private HUDRsltWnd m_result;

    private bool m_isInputStopped;
    private GameObject m_focusBeforeStop;
    private List<Selectable> m_disabledByStop = new List<Selectable>();

    //----------

    public void setFinishDelegate(FinishDelegate in_delegate)
    {
        m_finishDelegate = in_delegate;
    }

    private void Awake()
    {
        AwakeImpl();
    }

    private void Start()
    {
        m_isStarted = true;
        StartImpl();

        // A window that set no focus of its own gets it on its first control.
        GameObject focused = HUDManager.GetInstance().GetFocusedControl();
        if (isInputActive() && (focused == null || !HUDManager.isChildGameObject(gameObject, focused)))
        {
            focusFirstControl();
        }
    }

    private void focusFirstControl()
    {
        foreach (Selectable selectable in GetComponentsInChildren<Selectable>())
        {
            if (selectable.IsInteractable())
            {
                HUDManager.GetInstance().SetFocusControl(selectable.gameObject);
                break;
            }
        }
    }

    private void Update()
    {
        if (m_isClosing)
        {
            finishClose();
            return;
        }
        UpdateImpl();
    }

    private void OnDestroy()
    {
        OnDestroyImpl();
    }

    protected virtual void AwakeImpl() { }
    protected virtual void StartImpl() { }
    protected virtual void UpdateImpl() { }
    protected virtual void OnDestroyImpl() { }
    protected virtual void onExecFirstClose() { }
    protected virtual void onClosed() { }
    protected virtual bool enableReceiveInputImpl() { return false; }
    protected virtual bool receiveInputImpl(HUDInputSwitcher.UseResponse response, HUDInputSwitcher.InputState in_state) { return false; }

    //----------

    /// <summary>
    /// Closes the window with its result. Only the first call counts; in_immediate skips the
    /// close animation.
    /// </summary>
    public void closeHUD(bool in_immediate, HUDRsltWnd in_result)
    {
        if (m_isClosing)
        {
            return;
        }
        m_isClosing = true;
        m_result = in_result;
        onExecFirstClose();
        setAnimatorTrigger("execClose");
        HUDManager.GetInstance().onWindowClosing(this);
        if (in_immediate)
        {
            finishClose();
        }
    }

    private void finishClose()
    {
        if (m_isFinished)
        {
            return;
        }
        m_isFinished = true;
        if (m_finishDelegate != null)
        {
            m_finishDelegate(m_result);
        }
        onClosed();
        Destroy(gameObject);
    }

    public bool isClosing() { return m_isClosing; }
    public bool isStarted() { return m_isStarted; }
    public bool isStabled() { return m_isStarted && !m_isClosing; }

    //----------

    /// <summary>
    /// True while the window takes keys: started, not closing and not stopped.
    /// </summary>
    public bool isInputActive()
    {
        return isStabled() && !m_isInputStopped && gameObject.activeInHierarchy;
    }

    /// <summary>
    /// Hands a frame's buttons to the window when it wants them; true = consumed.
    /// </summary>
    public bool receiveInput(HUDInputSwitcher.UseResponse io_response, HUDInputSwitcher.InputState in_state)
    {
        if (!isInputActive() || !enableReceiveInputImpl())
        {
            return false;
        }
        return receiveInputImpl(io_response, in_state);
    }

    public Button getShortcutButtonCancel()
    {
        return m_shortcutButtonCancel;
    }

    /// <summary>
    /// Stops the window's input while a child window is open: its controls stop being
    /// interactable and the focus it had is kept for resumeInput.
    /// </summary>
    public void stopInput()
    {
        if (m_isInputStopped)
        {
            return;
        }
        m_isInputStopped = true;
        m_focusBeforeStop = HUDManager.GetInstance().GetFocusedControl();
        foreach (Selectable selectable in GetComponentsInChildren<Selectable>())
        {
            if (selectable.interactable)
            {
                selectable.interactable = false;
                m_disabledByStop.Add(selectable);
            }
        }
    }

    public void resumeInput()
    {
        resumeInput(true);
    }

    /// <summary>
    /// Gives input back; in_restoreFocus puts the focus back where it was at stopInput, or on the
    /// window's first control when that one can't take it now.
    /// </summary>
    public void resumeInput(bool in_restoreFocus)
    {
        if (!m_isInputStopped)
        {
            return;
        }
        m_isInputStopped = false;
        changeDisableInputInteractableToEnabled();
        if (in_restoreFocus)
        {
            Selectable selectable = m_focusBeforeStop != null ? m_focusBeforeStop.GetComponent<Selectable>() : null;
            if (selectable != null && selectable.IsInteractable() && selectable.gameObject.activeInHierarchy)
            {
                HUDManager.GetInstance().SetFocusControl(m_focusBeforeStop);
            }
            else
            {
                focusFirstControl();
            }
        }
    }

    protected void changeDisableInputInteractableToEnabled()
    {
        foreach (Selectable selectable in m_disabledByStop)
        {
            if (selectable != null)
            {
                selectable.interactable = true;
            }
        }
        m_disabledByStop.Clear();
    }

    /// <summary>
    /// Presses in_button when it is shown and can be pressed; true when it was.
    /// </summary>
    public bool clickButton(Button in_button)
    {
        if (in_button != null && in_button.gameObject.activeInHierarchy && in_button.IsInteractable())
        {
            in_button.onClick.Invoke();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Decide presses the window's focused button (Return is left to the EventSystem, which
    /// submits it); true when decide was taken.
    /// </summary>
    protected bool receiveDecide(HUDInputSwitcher.UseResponse io_response, HUDInputSwitcher.InputState in_state)
    {
        GameObject focused = HUDManager.GetInstance().GetFocusedControlInBelongedWndBase(gameObject);
        if (focused == null || Input.GetButtonDown("Submit") || !in_state.getButtonState(InputController.ButtonType.Action).m_trigger)
        {
            return false;
        }
        io_response.useButton(InputController.ButtonType.Action);
        return clickButton(focused.GetComponent<Button>());
    }

    //----------

    protected bool setAnimatorTrigger(string in_trigger)
    {
        Animator animator = GetComponent<Animator>();
        if (animator == null)
        {
            return false;
        }
        animator.SetTrigger(in_trigger);
        return true;
    }

    protected void resetAnimatorTriggerAll()
    {
        Animator animator = GetComponent<Animator>();
        if (animator == null)
        {
            return;
        }
        foreach (string trigger in new List<string>(animator.triggers))
        {
            animator.ResetTrigger(trigger);
        }
    }

    protected bool isAnimating(string in_state)
    {
        Animator animator = GetComponent<Animator>();
        return animator != null && animator.GetCurrentAnimatorStateInfo(0).IsName(in_state);
    }
}
