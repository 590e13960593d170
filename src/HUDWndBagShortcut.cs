using System;

/// <summary>
/// The field's bag button: it (or the bag key) opens the bag when the field takes input and
/// the script's predicate allows it. The open bag takes the input, so no other field shortcut
/// opens a window over it.
/// </summary>
public class HUDWndBagShortcut : HUDWndValueBase
{
    public class DIParams
    {
        public Func<bool> m_enableOpen;
        public HUDWndBagList.DIParams m_bagListDIParams;

        public static DIParams create(Func<bool> in_enableOpen, HUDWndBagList.DIParams in_bagListDIParams)
        {
            return new DIParams() { m_enableOpen = in_enableOpen, m_bagListDIParams = in_bagListDIParams };
        }
    }

    private DIParams m_diParams;

    public void setup(DIParams in_diParams)
    {
        m_diParams = in_diParams;
    }

    public void OnButtonBag()
    {
        if (HUDManager.isScriptActive() || (m_diParams != null && m_diParams.m_enableOpen != null && !m_diParams.m_enableOpen()))
        {
            HUDManager.PlaySEAlert();
            return;
        }
        HUDManager.PlaySEOpen();
        stopInput();
        HUDManager.GetInstance().inputFocusSetOccupy(this, true);
        HUDManager.GetInstance().bagListActive(m_diParams != null ? m_diParams.m_bagListDIParams : null, result =>
        {
            HUDManager.GetInstance().inputFocusSetOccupy(this, false);
            resumeInput(true);
        });
    }

    protected override bool enableReceiveInputImpl()
    {
        return true;
    }

    protected override bool receiveInputImpl(HUDInputSwitcher.UseResponse io_response, HUDInputSwitcher.InputState in_state)
    {
        if (!HUDManager.isInputable(this) || !HUDManager.isAbleToUseFieldShortcut() || !in_state.getButtonState(InputController.ButtonType.BagMenu).m_trigger)
        {
            return false;
        }
        io_response.useButton(InputController.ButtonType.BagMenu);
        OnButtonBag();
        return true;
    }
}
