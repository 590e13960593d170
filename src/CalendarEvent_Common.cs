/// <summary>
/// Base of the calendar and festival scripts (their talks are rows of g_db.EventTableSystem).
/// </summary>
public class CalendarEvent_Common : ScriptBase
{
}
