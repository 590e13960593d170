/*
 * Holds one shared static instance of each game database table, all built during g_db's type
 * initialization from a row type and the table's name as a string. Callers reach rows through
 * these fields, for example g_db.WeatherInfo.get_weatherRaito(flag), which reads the weatherRaito
 * of the row at that weather flag. Most fields are plain DBTable instances, while WeatherInfo and
 * EventEachPartner use their own table classes. Only AnimeSetName and WeatherInfo are readonly;
 * any other field can be reassigned, which replaces that table for every caller.
 */
using DBaccessor;

/// <summary>
/// The game's database tables (see DBTable).
/// </summary>
public static class g_db
{
    /// <summary>
    /// Each constructor gets a name string equal to its field's name, so tables that share a row
    /// type differ only by that name.
    /// </summary>
    public static DBTable<ITEMINFO> ItemInfo = new DBTable<ITEMINFO>("ItemInfo");
    public static DBTable<FOODITEM> FoodItem = new DBTable<FOODITEM>("FoodItem");
    public static DBTable<DBSerializerItemBaitItem.BAITITEM> BaitItem = new DBTable<DBSerializerItemBaitItem.BAITITEM>("BaitItem");
    public static DBTable<SHOPINFO> ShopInfo = new DBTable<SHOPINFO>("ShopInfo");
    /// <summary>
    /// FoodRecipe, FertilizerRecipe, WindmillRecipe and BuildingRecipe all hold FOODRECIPE rows, so
    /// changing that row layout affects all four tables.
    /// </summary>
    public static DBTable<FOODRECIPE> FoodRecipe = new DBTable<FOODRECIPE>("FoodRecipe");
    public static DBTable<FOODRECIPE> FertilizerRecipe = new DBTable<FOODRECIPE>("FertilizerRecipe");
    public static DBTable<FOODRECIPE> WindmillRecipe = new DBTable<FOODRECIPE>("WindmillRecipe");
    public static DBTable<FOODRECIPE> BuildingRecipe = new DBTable<FOODRECIPE>("BuildingRecipe");
    public static DBTable<CHARDEFINE> CharDefine = new DBTable<CHARDEFINE>("CharDefine");
    public static DBTable<MINIMAPDATA> MiniMapData = new DBTable<MINIMAPDATA>("MiniMapData");
    public static DBTable<MINIMAPSUBAREA> MiniMapSubArea = new DBTable<MINIMAPSUBAREA>("MiniMapSubArea");
    /// <summary>
    /// EventTableSystem, EventTableChapter00 and EventTableChapter05 share EVENTTABLESYSTEM rows,
    /// while chapters 01 to 04 and 06 each have their own row type.
    /// </summary>
    public static DBTable<EVENTTABLESYSTEM> EventTableSystem = new DBTable<EVENTTABLESYSTEM>("EventTableSystem");
    public static DBTable<EVENTTABLEDEAR> EventTableDear = new DBTable<EVENTTABLEDEAR>("EventTableDear");
    public static DBTable<EVENTTABLESYSTEM> EventTableChapter00 = new DBTable<EVENTTABLESYSTEM>("EventTableChapter00");
    public static DBTable<EVENTTABLECHAPTER01> EventTableChapter01 = new DBTable<EVENTTABLECHAPTER01>("EventTableChapter01");
    public static DBTable<EVENTTABLECHAPTER02> EventTableChapter02 = new DBTable<EVENTTABLECHAPTER02>("EventTableChapter02");
    public static DBTable<EVENTTABLECHAPTER03> EventTableChapter03 = new DBTable<EVENTTABLECHAPTER03>("EventTableChapter03");
    public static DBTable<EVENTTABLECHAPTER04> EventTableChapter04 = new DBTable<EVENTTABLECHAPTER04>("EventTableChapter04");
    public static DBTable<EVENTTABLESYSTEM> EventTableChapter05 = new DBTable<EVENTTABLESYSTEM>("EventTableChapter05");
    public static DBTable<EVENTTABLECHAPTER06> EventTableChapter06 = new DBTable<EVENTTABLECHAPTER06>("EventTableChapter06");
    public static DBTable<EVENTCHARAPOSITION> EventCharaPosition = new DBTable<EVENTCHARAPOSITION>("EventCharaPosition");
    public static DBTable<EFFECTEMOTIONDATA> EffectEmotionData = new DBTable<EFFECTEMOTIONDATA>("EffectEmotionData");
    public static DBTable<CHARANIMEDATA> CharAnimeData = new DBTable<CHARANIMEDATA>("CharAnimeData");
    public static DBTable<CHARSCHEDULEDAY> CharScheduleDay = new DBTable<CHARSCHEDULEDAY>("CharScheduleDay");
    public static DBTable<MAPINFO> MapInfo = new DBTable<MAPINFO>("MapInfo");
    public static DBTable<ANNIVERSARYINFO> AnniversaryInfo = new DBTable<ANNIVERSARYINFO>("AnniversaryInfo");
    public static DBTable<MAPSPRITESET> MapSpriteSet = new DBTable<MAPSPRITESET>("MapSpriteSet");
    /// <summary>
    /// Because this field is readonly, it cannot be replaced after type initialization, unlike most
    /// tables here.
    /// </summary>
    public static readonly DBTable<ANIMESETNAME> AnimeSetName = new DBTable<ANIMESETNAME>("AnimeSetName");
    /// <summary>
    /// WeatherInfoTable passes "WeatherInfo" to its base constructor itself and adds
    /// get_weatherRaito, which indexes the table by weather flag.
    /// </summary>
    public static readonly WeatherInfoTable WeatherInfo = new WeatherInfoTable();
    // The calendar events' tables
    public static EventEachPartnerTable EventEachPartner = new EventEachPartnerTable("EventEachPartner");
    public static DBTable<FESTIVALINFO> FestivalInfo = new DBTable<FESTIVALINFO>("FestivalInfo");
    public static DBTable<DOGRACEANIMAL> DogRaceAnimal = new DBTable<DOGRACEANIMAL>("DogRaceAnimal");
}
