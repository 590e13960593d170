namespace DBaccessor
{
    /// <summary>
    /// One row of a trader's shop (g_db.ShopInfo): the item it deals in, the trader
    /// (HUDIdProduct.eTraderId) and the price of one.
    /// </summary>
    public struct SHOPINFO
    {
        public int item;
        public int trader;
        public int price;
    }
}
