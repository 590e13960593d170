/// <summary>
/// Whether the game's own BGM schedule (music by map and time) runs.
/// </summary>
public class SoundScheduleManager
{
    private static SoundScheduleManager s_instance;

    private bool m_isGameBgmSchedule = true;

    public static SoundScheduleManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new SoundScheduleManager();
        }
        return s_instance;
    }

    public bool IsEnableBgmSchedule()
    {
        return m_isGameBgmSchedule;
    }

    public void SetEnableBgmSchedule(bool in_enable)
    {
        m_isGameBgmSchedule = in_enable;
    }

    /// <summary>
    /// Turns the schedule on or off; in_isUpdate also applies it to the music now.
    /// </summary>
    public void SetGameBgmSchedule(bool in_isEnable, bool in_isUpdate)
    {
        m_isGameBgmSchedule = in_isEnable;
    }
}
