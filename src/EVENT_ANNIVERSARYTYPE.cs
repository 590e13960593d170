/// <summary>
/// The anniversaries one is invited to: 0 fireworks, 1 starry night, 2 moon viewing.
/// </summary>
public enum EVENT_ANNIVERSARYTYPE
{
    TYPE1 = 0,
    TYPE2 = 1,
    TYPE3 = 2,
}
