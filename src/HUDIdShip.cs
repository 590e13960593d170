/// <summary>
/// An entry of the ship list: a trader's shop row (g_db.ShopInfo) and how many can be sold.
/// </summary>
public abstract class HUDIdShip : HUDId
{
    public int m_shopInfoId;

    public abstract eIdType getIdType();

    public abstract int getCount();

    /// <summary>
    /// What the trader pays for one.
    /// </summary>
    public int getAskPrice()
    {
        return g_db.ShopInfo[m_shopInfoId].price;
    }

    public override string getKey()
    {
        return "Ship" + m_shopInfoId;
    }
}
