/// <summary>
/// Result of the scroll-list dialogs: an entry was chosen (the maze level one keeps the level).
/// </summary>
public class HUDRsltWndDlgNormalScrollList : HUDRsltWnd
{
    public static HUDRsltWndDlgNormalScrollList create(HUDId in_id)
    {
        HUDRsltWndDlgNormalScrollList ret = in_id is HUDIdMazeLevel ? new HUDRsltWndDlgNormalScrollListMazeLevel() { m_targetLevel = ((HUDIdMazeLevel)in_id).m_level } : new HUDRsltWndDlgNormalScrollList();
        ret.setStatus(eFinishStatus.decide);
        return ret;
    }
}
