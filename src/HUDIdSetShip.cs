/// <summary>
/// A trader's shop rows (g_db.ShopInfo) of one tab: the items it buys, and the kept animals
/// for a row of item 0.
/// </summary>
public class HUDIdSetShip : HUDIdSet
{
    private HUDIdProduct.eTraderId m_traderId;
    private HUDIdTab.eType m_tab;

    public HUDIdSetShip(int in_traderId, HUDIdTab.eType in_tab)
    {
        m_traderId = (HUDIdProduct.eTraderId)in_traderId;
        m_tab = in_tab;
    }

    /// <summary>
    /// The tab of a shop row.
    /// </summary>
    public static HUDIdTab.eType getTab(int in_shopInfoId)
    {
        int item = g_db.ShopInfo[in_shopInfoId].item;
        return item == 0 ? HUDIdTab.eType.animal : HUDIdTab.getTypeByClassificationType(g_db.ItemInfo[item].classification_type);
    }

    /// <summary>
    /// The trader's shop rows, in table order.
    /// </summary>
    public static System.Collections.Generic.List<int> getShopInfoIds(HUDIdProduct.eTraderId in_traderId)
    {
        System.Collections.Generic.List<int> ids = new System.Collections.Generic.List<int>();
        for (int i = 0; i < g_db.ShopInfo.GetSize(); i++)
        {
            if (g_db.ShopInfo.Contains(i) && g_db.ShopInfo[i].trader == (int)in_traderId)
            {
                ids.Add(i);
            }
        }
        return ids;
    }

    public override void updateEntry()
    {
        m_entries.Clear();
        foreach (int shopInfoId in getShopInfoIds(m_traderId))
        {
            if (getTab(shopInfoId) != m_tab)
            {
                continue;
            }
            if (m_tab != HUDIdTab.eType.animal)
            {
                m_entries.Add(HUDIdShipItem.create(shopInfoId));
                continue;
            }
            for (int i = 0; i < AnimalManager.GetInstance().GetAnimalNum(); i++)
            {
                m_entries.Add(HUDIdShipItemAnimal.create(shopInfoId, i));
            }
        }
    }
}
