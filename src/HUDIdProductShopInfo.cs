/// <summary>
/// The product of a trader's shop row (g_db.ShopInfo).
/// </summary>
public static class HUDIdProductShopInfo
{
    public static HUDId create(HUDIdProduct.eTraderId in_traderId, int in_shopInfoId)
    {
        return new HUDIdProductItem() { m_itemInfoId = g_db.ShopInfo[in_shopInfoId].item };
    }
}
