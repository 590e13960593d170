/// <summary>
/// A character (g_db.CharDefine row), shown by its name once the name may be shown (its nameDisp
/// flag set, or none), else by the unknown name.
/// </summary>
public class HUDIdChara : HUDId
{
    private int m_charDefineId;

    public static HUDId create(int in_charDefineId)
    {
        return new HUDIdChara() { m_charDefineId = in_charDefineId };
    }

    public override string getKey()
    {
        return "Chara" + m_charDefineId;
    }

    public override string getText()
    {
        DBaccessor.CHARDEFINE charDefine = g_db.CharDefine[m_charDefineId];
        if (charDefine.nameDisp != 0 && SaveDataManager.GetInstance().GetSaveData().m_flagData.GetFlag(charDefine.nameDisp) == 0)
        {
            return MessageData.GetLocal("NPC_NAME_UNKNOWN");
        }
        return MessageData.GetLocal(charDefine.nameID);
    }
}
