using System;

/// <summary>
/// A button shown during a race: pressing it calls the race's retire action and closes it.
/// </summary>
public class HUDWndRetireButton : HUDWndBase
{
    private Action m_onPressed;

    public void setup(Action in_onPressed)
    {
        m_onPressed = in_onPressed;
    }

    public void OnRetireButton()
    {
        HUDManager.PlaySEDecide();
        closeHUD(false, HUDRsltWnd.createDecide());
        if (m_onPressed != null)
        {
            m_onPressed();
        }
    }
}
