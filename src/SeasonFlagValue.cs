/// <summary>
/// The seasons as event flags keep them (flag 1636).
/// </summary>
public enum SeasonFlagValue
{
    SPRING = 0,
    SUMMER = 1,
    FALL = 2,
    WINTER = 3,
};
