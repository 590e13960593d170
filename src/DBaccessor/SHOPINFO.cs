namespace DBaccessor
{
    /// <summary>
    /// One row of a trader's shop (g_db.ShopInfo): the item it deals in.
    /// </summary>
    public struct SHOPINFO
    {
        public int item;
    }
}
