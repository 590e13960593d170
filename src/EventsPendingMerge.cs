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
