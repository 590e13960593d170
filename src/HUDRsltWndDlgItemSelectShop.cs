/// <summary>
/// Result of the shop's count dialogs: how many to sell and what they fetch.
/// </summary>
public class HUDRsltWndDlgItemSelectShop : HUDRsltWnd
{
    public int m_num;
    public int m_price;

    public static HUDRsltWndDlgItemSelectShop createSelected(int in_num, int in_price)
    {
        HUDRsltWndDlgItemSelectShop ret = new HUDRsltWndDlgItemSelectShop();
        ret.setStatus(eFinishStatus.decide);
        ret.m_num = in_num;
        ret.m_price = in_price;
        return ret;
    }
}
