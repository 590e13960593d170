/*
 * Holds one shared HMtime clock and a set of reasons why the clock is stopped. Each reason is
 * added and removed on its own, so clearing one reason leaves the others in place.
 */
using System.Collections.Generic;

/// <summary>
/// The game clock and the reasons it is stopped.
/// </summary>
public class GameTimeController
{
    public enum StopTimeFlag
    {
        stopEvent,
        stopTutorial,
    };

    private static GameTimeController s_instance;

    private HMtime m_time = new HMtime();
    /// <summary>
    /// A set, so stopping twice for the same reason needs only one removal.
    /// </summary>
    private HashSet<StopTimeFlag> m_stop = new HashSet<StopTimeFlag>();

    public static GameTimeController GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new GameTimeController();
        }
        return s_instance;
    }

    public HMtime GetTime()
    {
        return m_time;
    }

    public void SetTime(int in_hour, int in_minute)
    {
        m_time.m_hour = in_hour;
        m_time.m_minute = in_minute;
    }

    public void SetStopTime(StopTimeFlag in_flag, bool in_isStop)
    {
        if (in_isStop)
        {
            m_stop.Add(in_flag);
        }
        else
        {
            m_stop.Remove(in_flag);
        }
    }

    /// <summary>
    /// Same effect as SetStopTime(in_flag, false).
    /// </summary>
    public void ResetStopTime(StopTimeFlag in_flag)
    {
        m_stop.Remove(in_flag);
    }
}
