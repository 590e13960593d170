/// <summary>
/// First rows of the calendar events' talks (g_db.EventTableCalendar).
/// </summary>
public enum EVENT_ID
{
    FESTIVAL_FISHING_START = 1,
    FESTIVAL_DOGRACE_START = 10,
    FESTIVAL_TIMEUP = 20,
    ANNIVERSARY_TYPE1 = 30,
    ANNIVERSARY_TYPE2 = 40,
    ANNIVERSARY_TYPE3 = 50,
}
