using DBaccessor;

/// <summary>
/// The game's database tables (see DBTable).
/// </summary>
public static class g_db
{
    public static DBTable<ITEMINFO> ItemInfo = new DBTable<ITEMINFO>("ItemInfo");
    public static DBTable<FOODITEM> FoodItem = new DBTable<FOODITEM>("FoodItem");
    public static DBTable<DBSerializerItemBaitItem.BAITITEM> BaitItem = new DBTable<DBSerializerItemBaitItem.BAITITEM>("BaitItem");
    public static DBTable<SHOPINFO> ShopInfo = new DBTable<SHOPINFO>("ShopInfo");
    public static DBTable<FOODRECIPE> FoodRecipe = new DBTable<FOODRECIPE>("FoodRecipe");
    public static DBTable<FOODRECIPE> FertilizerRecipe = new DBTable<FOODRECIPE>("FertilizerRecipe");
    public static DBTable<FOODRECIPE> WindmillRecipe = new DBTable<FOODRECIPE>("WindmillRecipe");
    public static DBTable<FOODRECIPE> BuildingRecipe = new DBTable<FOODRECIPE>("BuildingRecipe");
    public static DBTable<CHARDEFINE> CharDefine = new DBTable<CHARDEFINE>("CharDefine");
    public static DBTable<MINIMAPDATA> MiniMapData = new DBTable<MINIMAPDATA>("MiniMapData");
    public static DBTable<MINIMAPSUBAREA> MiniMapSubArea = new DBTable<MINIMAPSUBAREA>("MiniMapSubArea");
}
