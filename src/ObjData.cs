/// <summary>
/// One object that can be placed on a map.
/// </summary>
public class ObjData
{
	public int m_uid;

	public void Serialize(BinParse.Object obj)
	{
		m_uid = obj.Serialize<int>("m_uid");
	}
}
