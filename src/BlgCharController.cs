/// <summary>
/// Controller of one character on the map.
/// </summary>
public class BlgCharController
{
    public enum CharDirection
    {
        front,
        back,
        left,
        right,
    };
}
