using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Draws the loaded map: holds its textures in the map material, the ground grid and the
/// prebaked light map parameters, which it updates every frame. Cells are CELL_SIZE units
/// square; cell (0, 0) starts at the map position (0, 0).
/// </summary>
public class MapRenderer : MonoBehaviour
{
    private static MapRenderer s_instance;

    public const float CELL_SIZE = 64.0f;

    public MapGroundGrid m_mapGrid;
    public Material m_material;
    private PrebakeLightMapParams m_plmParams;
    private List<MapObjRenderer> m_objects = new List<MapObjRenderer>();

    public static MapRenderer GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new GameObject("MapRenderer").AddComponent<MapRenderer>();
            DontDestroyOnLoad(s_instance.gameObject);
        }
        return s_instance;
    }

    /// <summary>
    /// Takes in a loaded map's data set.
    /// </summary>
    public void SetMap(MapDataSet in_mapDataSet)
    {
        MapDataHeader header = in_mapDataSet.m_mapData.m_header;
        m_mapGrid = new MapGroundGrid(header.m_width, header.m_height);
        m_material = new Material(Shader.Find("Map/PrebakeLightMap"));
        m_material.mainTexture = in_mapDataSet.GetChipTexture();
        for (int i = 0; i < 3; i++)
        {
            m_material.SetTexture("_ChipPLM" + i, in_mapDataSet.GetChipPrebakeLightingMapTexture(i));
        }
        m_material.SetTexture("_ObjTex", in_mapDataSet.GetObjTexture());
        m_material.SetTexture("_ObjPLM", in_mapDataSet.GetObjPrebakeLightingMapTexture());
        m_plmParams = PrebakeLightMapParams.create(header.m_width, header.m_height);
        // The previous map's objects go; each cell's placed object is put on it.
        m_objects.ForEach(obj => Destroy(obj.gameObject));
        m_objects.Clear();
        for (int i = 0; i < in_mapDataSet.m_mapData.m_cellData.Length; i++)
        {
            int uid = in_mapDataSet.m_mapData.m_cellData[i].m_objUID;
            if (uid != 0)
            {
                MapObjRenderer obj = CreateObject(i % header.m_width, i / header.m_width);
                obj.SetObj(in_mapDataSet.m_objSet.GetObjUID(uid));
                AddObj_toMapObjectList(obj.m_obj, i % header.m_width, i / header.m_width, obj);
            }
        }
    }

    private void Update()
    {
        if (m_plmParams == null)
        {
            return;
        }
        m_plmParams.update();
        PrebakeLightMapParams.timeBlendParams blend = m_plmParams.getTimeBlendParams();
        m_material.SetVector("_VertToMap", m_plmParams.getVertToMap());
        m_material.SetVector("_MapToPLM", m_plmParams.getMapToPLM());
        m_material.SetFloat("_WeatherRatio", m_plmParams.getWeatherRatio());
        m_material.SetVector("_AdjUVPLM", blend.m_adjUVPLM);
        m_material.SetFloat("_BlendRatio", blend.m_blendRatio);
    }

    /// <summary>
    /// The map position at the centre of the view: the map is moved under the view, so it is
    /// the negated position of the renderer.
    /// </summary>
    public Vector2 GetPos()
    {
        return new Vector2(-transform.localPosition.x, -transform.localPosition.y);
    }

    /// <summary>
    /// The cell that holds a map position.
    /// </summary>
    public IVec2 GetCellPos(Vector2 in_mapPos)
    {
        return new IVec2(Mathf.FloorToInt(in_mapPos.x / CELL_SIZE), Mathf.FloorToInt(in_mapPos.y / CELL_SIZE));
    }

    /// <summary>
    /// The map position of a cell's corner.
    /// </summary>
    public Vector2 CellPos2MapPos(Vector2 in_cellPos)
    {
        return in_cellPos * CELL_SIZE;
    }

    public Vector2 GetCellCenter(IVec2 in_cellPos)
    {
        return GetCellCenterF(new Vector2(in_cellPos.x, in_cellPos.y));
    }

    public Vector2 GetCellCenterF(Vector2 in_cellPos)
    {
        return CellPos2MapPos(in_cellPos) + new Vector2(CELL_SIZE / 2, CELL_SIZE / 2);
    }

    //---------- objects

    public MapObjRenderer CreateObject(int in_x, int in_y)
    {
        GameObject go = new GameObject("MapObj" + in_x + "_" + in_y);
        go.transform.SetParent(transform, false);
        go.transform.localPosition = GetCellCenter(new IVec2(in_x, in_y));
        MapObjRenderer obj = go.AddComponent<MapObjRenderer>();
        m_objects.Add(obj);
        return obj;
    }

    public void AddObj_toMapObjectList(ObjData in_obj, int in_x, int in_y, MapObjRenderer in_renderer)
    {
        in_renderer.m_isInList = true;
    }

    /// <summary>
    /// The index of the object at the cell, -1 when there is none.
    /// </summary>
    public int GetObjectIndex(int in_x, int in_y)
    {
        Vector2 center = GetCellCenter(new IVec2(in_x, in_y));
        return m_objects.FindIndex(obj => (Vector2)obj.transform.localPosition == center);
    }

    public MapObjRenderer GetObject(int in_x, int in_y)
    {
        int index = GetObjectIndex(in_x, in_y);
        return index < 0 ? null : m_objects[index];
    }

    public void SetObjectActivet(int in_index, bool in_isActive)
    {
        m_objects[in_index].gameObject.SetActive(in_isActive);
    }
}
