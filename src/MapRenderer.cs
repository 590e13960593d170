using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Draws the map: cell and map positions (64 units a cell), the ground grid and the map objects.
/// </summary>
public class MapRenderer : MonoBehaviour
{
    private const float CELL_SIZE = 64f;

    private static MapRenderer s_instance;

    public MapGroundGrid m_mapGrid = new MapGroundGrid();
    private List<MapObjRenderer> m_objects = new List<MapObjRenderer>();

    public static MapRenderer GetInstance()
    {
        if (s_instance == null)
        {
            new GameObject("MapRenderer").AddComponent<MapRenderer>();
        }
        return s_instance;
    }

    private void Awake()
    {
        s_instance = this;
    }

    public Vector2 CellPos2MapPos(Vector2 in_cell)
    {
        return in_cell * CELL_SIZE;
    }

    public Vector2 GetCellCenter(IVec2 in_cell)
    {
        return GetCellCenterF(new Vector2(in_cell.x, in_cell.y));
    }

    public Vector2 GetCellCenterF(Vector2 in_cell)
    {
        return CellPos2MapPos(in_cell) + new Vector2(CELL_SIZE / 2f, CELL_SIZE / 2f);
    }

    public IVec2 GetCellPos(Vector2 in_pos)
    {
        return new IVec2(Mathf.FloorToInt(in_pos.x / CELL_SIZE), Mathf.FloorToInt(in_pos.y / CELL_SIZE));
    }

    /// <summary>
    /// The map's position on the screen.
    /// </summary>
    public Vector2 GetPos()
    {
        return transform.localPosition;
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
