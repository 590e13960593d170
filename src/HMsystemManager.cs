/// <summary>
/// The day's weather, which an event may hold fixed.
/// </summary>
public class HMsystemManager
{
    private static HMsystemManager s_instance;

    private int m_weather;
    private int m_forceWeather = -1;

    public static HMsystemManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new HMsystemManager();
        }
        return s_instance;
    }

    /// <summary>
    /// The weather now: the held one while an event holds it.
    /// </summary>
    public int GetWeather()
    {
        return m_forceWeather >= 0 ? m_forceWeather : m_weather;
    }

    /// <summary>
    /// Holds the weather; in_isApply also makes it the day's weather.
    /// </summary>
    public void SetForceWeather(int in_weather, bool in_isApply)
    {
        m_forceWeather = in_weather;
        if (in_isApply)
        {
            m_weather = in_weather;
        }
    }

    public void ResetForceWeather()
    {
        m_forceWeather = -1;
    }
}
