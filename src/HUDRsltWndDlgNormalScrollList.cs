/// <summary>
/// Result of the scroll-list dialogs: the entry chosen.
/// </summary>
public class HUDRsltWndDlgNormalScrollList : HUDRsltWnd
{
    public HUDId m_id;

    public static HUDRsltWndDlgNormalScrollList create(HUDId in_id)
    {
        HUDRsltWndDlgNormalScrollList ret = in_id is HUDIdMazeLevel ? new HUDRsltWndDlgNormalScrollListMazeLevel() { m_targetLevel = ((HUDIdMazeLevel)in_id).m_level } : new HUDRsltWndDlgNormalScrollList();
        ret.setStatus(eFinishStatus.decide);
        ret.m_id = in_id;
        return ret;
    }
}
