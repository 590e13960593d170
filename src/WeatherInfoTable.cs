using DBaccessor;

/// <summary>
/// g_db.WeatherInfo: rows by weather flag.
/// </summary>
public class WeatherInfoTable : DBTable<WEATHERINFO>
{
    public WeatherInfoTable() : base("WeatherInfo")
    {
    }

    public float get_weatherRaito(int in_weather)
    {
        return this[in_weather].weatherRaito;
    }
}
