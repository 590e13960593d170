/// <summary>
/// Base of the calendar and festival scripts: their talks are rows of g_db.EventTableCalendar.
/// </summary>
public class CalendarEvent_Common : ScriptBase
{
    public override void SetEvenTable(int index)
    {
        SetWaitFlag(SB_WaitType.talk);

        // Rows from index on are queued up to the first with eventEnd 1, which is not queued.
        int no = index;
        DBaccessor.EVENTTABLECALENDAR data = g_db.EventTableCalendar[no];
        while (data.eventEnd != 1)
        {
            SetWindowMessageData(data.nametype, data.msgCharacter, data.msgFile, data.wait, data.se, data.bgm,
                                 data.character[0].id, data.character[0].face, data.character[0].motion, data.character[0].effect,
                                 data.character[1].id, data.character[1].face, data.character[1].motion, data.character[1].effect);
            no++;
            data = g_db.EventTableCalendar[no];
        }
        OpenMessageWindow();
    }
}
