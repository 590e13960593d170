using DBaccessor;

/// <summary>
/// The game's database tables (see DBTable).
/// </summary>
public static class g_db
{
    public static readonly DBTable<ANIMESETNAME> AnimeSetName = new DBTable<ANIMESETNAME>("AnimeSetName");
    public static readonly DBTable<CHARANIMEDATA> CharAnimeData = new DBTable<CHARANIMEDATA>("CharAnimeData");
    public static readonly DBTable<CHARDEFINE> CharDefine = new DBTable<CHARDEFINE>("CharDefine");
    public static readonly DBTable<ITEMINFO> ItemInfo = new DBTable<ITEMINFO>("ItemInfo");
    public static readonly WeatherInfoTable WeatherInfo = new WeatherInfoTable();
}
