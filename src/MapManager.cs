using UnityEngine;

/// <summary>
/// The map being played: its data set, read from Resources/Maps/&lt;map id&gt;/mapdata with the
/// textures beside it.
/// </summary>
public class MapManager
{
    private static MapManager s_instance;

    public MapDataSet m_mapDataSet;
    private int m_mapID = -1;

    public static MapManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new MapManager();
        }
        return s_instance;
    }

    /// <summary>
    /// True once a map is loaded.
    /// </summary>
    public static bool IsValid()
    {
        return s_instance != null && s_instance.m_mapDataSet != null;
    }

    /// <summary>
    /// Enters a map: releases the previous map's textures, reads the new map's data set and
    /// textures, and hands them to the map renderer. False when the map file is missing.
    /// </summary>
    public bool LoadMap(int in_mapID)
    {
        string dataPath = "Maps/" + in_mapID;
        TextAsset file = Resources.Load<TextAsset>(dataPath + "/mapdata");
        if (file == null)
        {
            Debug.LogError("map file load error [ " + dataPath + "/mapdata ]");
            return false;
        }
        if (m_mapDataSet != null)
        {
            m_mapDataSet.Release();
        }
        m_mapDataSet = new MapDataSet();
        m_mapDataSet.Serialize(BinParse.Parse(file.text));
        m_mapDataSet.Init(dataPath, null);
        m_mapID = in_mapID;
        MapRenderer.GetInstance().SetMap(m_mapDataSet);
        return true;
    }

    public int GetMapID()
    {
        return m_mapID;
    }

    public IVec2 GetSize()
    {
        MapDataHeader header = m_mapDataSet.m_mapData.m_header;
        return new IVec2(header.m_width, header.m_height);
    }

    /// <summary>
    /// The cell at (x, y), row by row from (0, 0); null outside the map.
    /// </summary>
    public MapCellData GetCell(IVec2 in_pos)
    {
        IVec2 size = GetSize();
        if (in_pos.x < 0 || in_pos.y < 0 || in_pos.x >= size.x || in_pos.y >= size.y)
        {
            return null;
        }
        return m_mapDataSet.m_mapData.m_cellData[in_pos.y * size.x + in_pos.x];
    }
}
