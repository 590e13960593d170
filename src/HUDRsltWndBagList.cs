/// <summary>
/// Result of the bag: an item was chosen, held or used.
/// </summary>
public class HUDRsltWndBagList : HUDRsltWnd
{
    private static HUDRsltWndBagList create()
    {
        HUDRsltWndBagList ret = new HUDRsltWndBagList();
        ret.setStatus(eFinishStatus.decide);
        return ret;
    }

    public static HUDRsltWndBagList createSelect(int in_itemInfoId) { return create(); }
    public static HUDRsltWndBagList createHave(int in_itemInfoId) { return create(); }
    public static HUDRsltWndBagList createUse(int in_itemInfoId) { return create(); }
}
