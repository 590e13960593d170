/// <summary>
/// First rows of the calendar events' talks (g_db.EventTableSystem).
/// </summary>
public enum EVENT_ID
{
    FESTIVAL_FISHING_START = 100,
    FESTIVAL_DOGRACE_START = 110,
    FESTIVAL_TIMEUP = 120,
    ANNIVERSARY_TYPE1 = 130,
    ANNIVERSARY_TYPE2 = 140,
    ANNIVERSARY_TYPE3 = 150,
}
