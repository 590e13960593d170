/// <summary>
/// Sound effect ids the calendar events name.
/// </summary>
public enum SE_CODE
{
    SE_COMMON_00027 = 27,
    SE_REVERSEGESO = 87,
}
