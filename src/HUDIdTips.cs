/// <summary>
/// A tip of the bookshelf: its title (message Tips_&lt;id&gt;) and text (Tips_text_&lt;id&gt;);
/// a tip not read yet is marked new.
/// </summary>
public class HUDIdTips : HUDId
{
    public int m_tipsId;

    public static HUDId create(int in_tipsId)
    {
        return new HUDIdTips() { m_tipsId = in_tipsId };
    }

    /// <summary>
    /// True when the tip of that id has a title.
    /// </summary>
    public static bool isExist(int in_tipsId)
    {
        return MessageData.GetLocal("Tips_" + in_tipsId) != "Tips_" + in_tipsId;
    }

    public void clearNew()
    {
        UserData userData = SaveDataManager.GetInstance().GetSaveData().m_userData;
        if (!userData.m_readTips.Contains(m_tipsId))
        {
            userData.m_readTips.Add(m_tipsId);
        }
    }

    public override string getKey()
    {
        return "Tips" + m_tipsId;
    }

    public override string getText()
    {
        bool isNew = !SaveDataManager.GetInstance().GetSaveData().m_userData.m_readTips.Contains(m_tipsId);
        return MessageData.GetLocal("Tips_" + m_tipsId) + (isNew ? " " + MessageData.GetLocal("Strobe_new") : "");
    }
}
