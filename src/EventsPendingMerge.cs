// Pending the merge with the HUD and map branches: the smallest declarations of their classes
// that ScriptBase names (their own files are not in the build of this branch). The merge
// replaces this file with the real classes.

public class HUDWndInfoPicture : HUDWndBase
{
    private string m_label;

    public bool setPicture(string in_label)
    {
        m_label = in_label;
        return true;
    }

    public string getLabel()
    {
        return m_label;
    }
}

public class HUDWndDlgSettingName : HUDWndBase
{
    public enum eTarget { player };
}

public class HUDRsltWndDlgNormalScrollListMazeLevel : HUDRsltWnd
{
    public int m_targetLevel;
}

public class HUDWndBagShortcut : HUDWndBase
{
    public class DIParams
    {
        public static DIParams create(System.Func<bool> in_enableOpen, HUDWndBagList.DIParams in_bagListDIParams)
        {
            return new DIParams();
        }
    }
}

public class HUDWndRaceSign : HUDWndBase
{
    public enum eAnimation { readyGo };

    public void playAnimation(eAnimation in_animation)
    {
        setAnimatorTrigger(in_animation.ToString());
    }
}

public class HUDWndRetireButton : HUDWndBase
{
    private System.Action m_onPressed;

    public void setup(System.Action in_onPressed)
    {
        m_onPressed = in_onPressed;
    }

    public void OnRetireButton()
    {
        m_onPressed();
    }
}
