/// <summary>
/// A quest, shown by its name (message id QUEST_NAME_&lt;id&gt;).
/// </summary>
public class HUDIdQuest : HUDId
{
    private int m_questId;

    public static HUDId create(int in_questId)
    {
        return new HUDIdQuest() { m_questId = in_questId };
    }

    public override string getKey()
    {
        return "Quest" + m_questId;
    }

    public override string getText()
    {
        return MessageData.GetLocal("QUEST_NAME_" + m_questId);
    }
}
