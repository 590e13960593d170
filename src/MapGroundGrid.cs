/// <summary>
/// The ground of each map cell (0 bare, 5 thick grass, ...) as the map renderer draws it.
/// SetGround changes a cell; ApplyGrid makes the changes drawn.
/// </summary>
public class MapGroundGrid
{
    private int m_width;
    private int[] m_ground;
    public int[] m_drawnGround;

    public MapGroundGrid(int in_width, int in_height)
    {
        m_width = in_width;
        m_ground = new int[in_width * in_height];
        m_drawnGround = new int[in_width * in_height];
    }

    public void SetGround(int in_x, int in_y, int in_ground)
    {
        m_ground[in_y * m_width + in_x] = in_ground;
    }

    public void ApplyGrid()
    {
        m_ground.CopyTo(m_drawnGround, 0);
    }
}
