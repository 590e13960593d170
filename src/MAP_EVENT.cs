/// <summary>
/// Map ids of the calendar events.
/// </summary>
public enum MAP_EVENT
{
    PARTHER_MOON = 3,
    FESTIVAL_FISHING = 5,
    PARTHER_FIREWORK = 7,
    CHARACTERHOUSE3 = 8,
    FESTIVAL_DOGRACE = 11,
}
