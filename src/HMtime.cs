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

    public Season m_season;
    /// <summary>
    /// Minutes since 0:00.
    /// </summary>
    public int m_minute;

    public Season GetSeason()
    {
        return m_season;
    }

    public int GetTime()
    {
        return m_minute;
    }
}
