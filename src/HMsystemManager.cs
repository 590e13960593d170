/// <summary>
/// The game's system state: the weather.
/// </summary>
public class HMsystemManager
{
    private static HMsystemManager s_instance;

    /// <summary>
    /// Weather flag: the row index of g_db.WeatherInfo.
    /// </summary>
    private int m_weather;

    public static HMsystemManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new HMsystemManager();
        }
        return s_instance;
    }

    public int GetWeather()
    {
        return m_weather;
    }
}
