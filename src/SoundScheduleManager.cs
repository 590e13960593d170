/// <summary>
/// Changes the background music with the time of day while its schedule is on.
/// </summary>
public class SoundScheduleManager
{
    private static SoundScheduleManager s_instance;

    private bool m_enableBgmSchedule = true;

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
        return m_enableBgmSchedule;
    }

    public void SetEnableBgmSchedule(bool in_enable)
    {
        m_enableBgmSchedule = in_enable;
    }
}
