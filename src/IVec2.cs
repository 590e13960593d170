/// <summary>
/// Integer 2D vector: map cell positions.
/// </summary>
public class IVec2
{
    public int x;
    public int y;

    public IVec2(int in_x, int in_y)
    {
        x = in_x;
        y = in_y;
    }
}
