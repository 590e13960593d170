/// <summary>
/// One map object's data.
/// </summary>
public class ObjData
{
    public int m_uid;
}
