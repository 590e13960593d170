using UnityEngine;

/// <summary>
/// The objects that can be placed on one map, found by their UID. The header names the object
/// texture, which Create takes in.
/// </summary>
public class ObjDataSet
{
	public class Header
	{
		public string m_objTextureFile;

		public void Serialize(BinParse.Object obj)
		{
			m_objTextureFile = obj.Serialize<string>("m_objTextureFile");
		}
	}

	public Header m_header;
	public ObjData[] m_objData;
	public Texture2D m_texture;

	public void Create(Texture2D in_texture)
	{
		m_texture = in_texture;
	}

	/// <summary>
	/// The object with this UID, or null.
	/// </summary>
	public ObjData GetObjUID(int in_uid)
	{
		foreach (ObjData obj in m_objData) {
			if (obj.m_uid == in_uid) {
				return obj;
			}
		}
		return null;
	}

	public ObjDataSet Clone()
	{
		ObjDataSet rvData = new ObjDataSet();
		rvData.m_header = new Header();
		rvData.m_header.m_objTextureFile = m_header.m_objTextureFile;
		rvData.m_objData = (ObjData[])m_objData.Clone();
		rvData.m_texture = m_texture;
		return rvData;
	}

	public void Serialize(BinParse.Object obj)
	{
		m_header = obj.Serialize<Header>("m_header");
		m_objData = obj.Serialize<ObjData[]>("m_objData");
	}
}
