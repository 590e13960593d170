/// <summary>
/// A character's definition: its g_db.CharDefine row.
/// </summary>
public class CharDefine
{
    public DBaccessor.CHARDEFINE? data;
    public int sex;
    public string nameID;
    public int talkSE;

    public CharDefine(DBaccessor.CHARDEFINE in_data)
    {
        data = in_data;
        sex = in_data.sex;
        nameID = in_data.nameID;
        talkSE = in_data.talkSE;
    }
}
