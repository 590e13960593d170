/// <summary>
/// The map in play; not valid until a map is loaded.
/// </summary>
public class MapManager
{
    private static MapManager s_instance;

    private int m_mapId;

    public static MapManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new MapManager();
        }
        return s_instance;
    }

    public static bool IsValid()
    {
        return s_instance != null && s_instance.m_mapId != 0;
    }

    public int GetMapID()
    {
        return m_mapId;
    }
}
