using System.Collections.Generic;

/// <summary>
/// The ground type of each map cell (0 bare, 5 grass); changes show once applied.
/// </summary>
public class MapGroundGrid
{
    private Dictionary<long, int> m_ground = new Dictionary<long, int>();
    private Dictionary<long, int> m_pending = new Dictionary<long, int>();

    public void SetGround(int in_x, int in_y, int in_type)
    {
        m_pending[((long)in_y << 32) | (uint)in_x] = in_type;
    }

    public void ApplyGrid()
    {
        foreach (KeyValuePair<long, int> cell in m_pending)
        {
            m_ground[cell.Key] = cell.Value;
        }
        m_pending.Clear();
    }
}
