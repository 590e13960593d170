/// <summary>
/// Result of the storage's count dialog: m_num of the item into the storage (negative: out of it).
/// </summary>
public class HUDRsltWndDlgItemSelectStorage : HUDRsltWnd
{
    public int m_itemInfoId;
    public int m_num;

    public static HUDRsltWndDlgItemSelectStorage createSelected(int in_itemInfoId, int in_num)
    {
        HUDRsltWndDlgItemSelectStorage ret = new HUDRsltWndDlgItemSelectStorage();
        ret.setStatus(eFinishStatus.decide);
        ret.m_itemInfoId = in_itemInfoId;
        ret.m_num = in_num;
        return ret;
    }
}
