using DBaccessor;

/// <summary>
/// The game's database tables (see DBTable).
/// </summary>
public static class g_db
{
    public static DBTable<ITEMINFO> ItemInfo = new DBTable<ITEMINFO>("ItemInfo");
    public static DBTable<FOODITEM> FoodItem = new DBTable<FOODITEM>("FoodItem");
}
