using UnityEngine;

/// <summary>
/// One object drawn on the map.
/// </summary>
public class MapObjRenderer : MonoBehaviour
{
    public ObjData m_obj;
    public bool m_isInList;

    public void SetObj(ObjData in_obj)
    {
        m_obj = in_obj;
    }

    /// <summary>
    /// Whether the object is in the map's object list.
    /// </summary>
    public bool CheckMapObjList()
    {
        return m_isInList;
    }
}
