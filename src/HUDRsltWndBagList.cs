/// <summary>
/// Result of the bag: the item chosen and what the player does with it.
/// </summary>
public class HUDRsltWndBagList : HUDRsltWnd
{
    /// <summary>
    /// Records which of the three public factories built the result, read together with
    /// m_itemInfoId.
    /// </summary>
    public enum eAction
    {
        select,
        have,
        use,
    };
    public eAction m_action;
    public int m_itemInfoId;

    /// <summary>
    /// Every result built here carries the decide status, so only the action and the item id tell
    /// the three factories' results apart.
    /// </summary>
    private static HUDRsltWndBagList create(eAction in_action, int in_itemInfoId)
    {
        HUDRsltWndBagList ret = new HUDRsltWndBagList();
        ret.setStatus(eFinishStatus.decide);
        ret.m_action = in_action;
        ret.m_itemInfoId = in_itemInfoId;
        return ret;
    }

    public static HUDRsltWndBagList createSelect(int in_itemInfoId) { return create(eAction.select, in_itemInfoId); }
    public static HUDRsltWndBagList createHave(int in_itemInfoId) { return create(eAction.have, in_itemInfoId); }
    public static HUDRsltWndBagList createUse(int in_itemInfoId) { return create(eAction.use, in_itemInfoId); }
}
