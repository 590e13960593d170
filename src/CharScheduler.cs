using System.Collections.Generic;

/// <summary>
/// Today's schedule of each character (by CharDefine id).
/// </summary>
public class CharScheduler
{
    private Dictionary<int, CharScheduleDay> m_schedules = new Dictionary<int, CharScheduleDay>();

    /// <summary>
    /// The character's schedule for today, or null when it has none.
    /// </summary>
    public CharScheduleDay GetSchedule(int in_charDefineId)
    {
        CharScheduleDay schedule;
        return m_schedules.TryGetValue(in_charDefineId, out schedule) ? schedule : null;
    }
}
