/// <summary>
/// Float 2D vector: schedule move targets.
/// </summary>
public class FVec2
{
    public float x;
    public float y;

    public FVec2(float in_x, float in_y)
    {
        x = in_x;
        y = in_y;
    }
}
