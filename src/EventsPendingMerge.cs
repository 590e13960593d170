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

public class HUDWndDlgWinL : HUDWndBase
{
    public enum eMode { decide, yesNo, yesNoDefNo, choice };
}

public class HUDWndDlgSettingName : HUDWndBase
{
    public enum eTarget { player };
}

public class HUDRsltWndDlgNormalScrollListMazeLevel : HUDRsltWnd
{
    public int m_targetLevel;
}

public class HUDCtrlScrollList
{
    public enum eListType { NONE, mazeLevelPer5 };
}

public class HUDWndBagList : HUDWndBase
{
    public delegate bool DIEnableUseItem(int in_itemInfoId);
    public delegate bool DIEnableHoldItem(int in_itemInfoId);
    public delegate bool DIEnableEquipItem(int in_itemInfoId);

    public class DIParams
    {
        public static DIParams create(DIEnableUseItem in_enableUseItem, DIEnableHoldItem in_enableHoldItem, DIEnableEquipItem in_enableEquipItem)
        {
            return new DIParams();
        }
    }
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

public class HUDWndMiniMap : HUDWndBase
{
    public enum eArea { ranch_W };
    public delegate bool DIEnableMapJump(eArea in_area);
    public delegate void DIExecuteMapJump(HUDRsltWnd in_result);

    public class DIParams
    {
        public static DIParams create(DIEnableMapJump in_enableMapJump, DIExecuteMapJump in_executeMapJump)
        {
            return new DIParams();
        }
    }

    public static bool mapjumpHelper(HUDRsltWnd in_result)
    {
        return false;
    }
}

public class HUDWndMainMenu : HUDWndBase
{
    public class DIParams
    {
        public static DIParams create(System.Func<bool> in_enableCredit, System.Func<bool> in_enableMiniMap, System.Func<bool> in_enableSave, HUDWndBagList.DIParams in_bagListDIParams, HUDWndMiniMap.DIParams in_miniMapDIParams)
        {
            return new DIParams();
        }
    }
}

public class HUDWndMainMenuShortcut : HUDWndBase
{
    public class DIParams
    {
        public static DIParams create(System.Func<bool> in_enableOpen, HUDWndMainMenu.DIParams in_mainMenuDIParams)
        {
            return new DIParams();
        }
    }
}

public class MapCellData
{
    public int m_eventID;
}

public class MapDataSet
{
    public ObjDataSet m_objSet = new ObjDataSet();
}
