using System.Collections.Generic;

/// <summary>
/// The map's objects, by unique id.
/// </summary>
public class ObjDataSet
{
    public List<ObjData> m_objs = new List<ObjData>();

    public ObjData GetObjUID(int in_uid)
    {
        return m_objs.Find(obj => obj.m_uid == in_uid);
    }
}
