/// <summary>
/// In-game calendar time.
/// </summary>
public class HMtime
{
    public enum Season
    {
        Spring,
        Summer,
        Autumn,
        Winter,
    };

    /// <summary>
    /// A new clock starts in spring at 6:00.
    /// </summary>
    public Season m_season = Season.Spring;
    public int m_hour = 6;
    public int m_minute = 0;

    public Season GetSeason()
    {
        return m_season;
    }

    public int GetHour()
    {
        return m_hour;
    }

    /// <summary>
    /// Minutes since 0:00.
    /// </summary>
    public int GetTime()
    {
        // Example: 6:30 gives 6 * 60 + 30 = 390.
        return m_hour * 60 + m_minute;
    }
}
