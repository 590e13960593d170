/// <summary>
/// In-game calendar time.
/// </summary>
public class HMtime
{
    public enum Season
    {
        Spring,
        Summer,
        Autumn,
        Winter,
    };
}
