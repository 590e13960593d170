/// <summary>
/// One character's definition, made from its g_db.CharDefine row.
/// </summary>
public class CharDefine
{
    public int id;
    public DBaccessor.CHARDEFINE? data;
    public string nameID;
    public int talkSE;
    public int sex;
    public bool isPresentAction;

    public CharDefine(int in_id, DBaccessor.CHARDEFINE in_data)
    {
        id = in_id;
        data = in_data;
        nameID = in_data.nameID;
        talkSE = in_data.talkSE;
        sex = in_data.sex;
        isPresentAction = in_data.isPresentAction != 0;
    }
}
