using System.Collections.Generic;

/// <summary>
/// Today's schedule of each character (by CharDefine id).
/// </summary>
public class CharScheduler
{
    private Dictionary<int, CharScheduleDay> m_schedules = new Dictionary<int, CharScheduleDay>();

    /// <summary>
    /// Today's schedules from g_db.CharScheduleDay: each row's map, starting at the centre of its cell.
    /// </summary>
    public CharScheduler()
    {
        for (int i = 0; i < g_db.CharScheduleDay.GetSize(); i++)
        {
            if (g_db.CharScheduleDay.Contains(i))
            {
                DBaccessor.CHARSCHEDULEDAY row = g_db.CharScheduleDay[i];
                CharScheduleDay schedule = new CharScheduleDay();
                schedule.mapID = row.mapId;
                schedule.startPos = MapRenderer.GetInstance().GetCellCenter(new IVec2(row.posx, row.posy));
                m_schedules[i] = schedule;
            }
        }
    }

    /// <summary>
    /// The character's schedule for today, or null when it has none.
    /// </summary>
    public CharScheduleDay GetSchedule(int in_charDefineId)
    {
        CharScheduleDay schedule;
        return m_schedules.TryGetValue(in_charDefineId, out schedule) ? schedule : null;
    }
}
