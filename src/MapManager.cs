/// <summary>
/// The map loaded, by map id.
/// </summary>
public class MapManager
{
    private static MapManager s_instance;

    public MapDataSet m_mapDataSet;
    private int m_mapID;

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
        return s_instance != null && s_instance.m_mapID != 0;
    }

    public void LoadMap(int in_mapID)
    {
        m_mapID = in_mapID;
        m_mapDataSet = new MapDataSet();
    }

    public int GetMapID()
    {
        return m_mapID;
    }

    /// <summary>
    /// The map's size in cells.
    /// </summary>
    public IVec2 GetSize()
    {
        return new IVec2(0, 0);
    }

    public MapCellData GetCell(IVec2 in_pos)
    {
        return null;
    }
}
