namespace DBaccessor
{
    /// <summary>
    /// What eating an item does (g_db.FoodItem, from ITEMINFO.result).
    /// </summary>
    public struct FOODITEM
    {
        public int add_max_hp;
        public int add_hp;
    }
}
