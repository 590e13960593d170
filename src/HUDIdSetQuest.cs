/// <summary>
/// The quests: the one ordered (EventParamData.m_questOrder), if any.
/// </summary>
public class HUDIdSetQuest : HUDIdSet
{
    public override void updateEntry()
    {
        m_entries.Clear();
        int questId = SaveDataManager.GetInstance().GetSaveData().m_eventParamData.m_questOrder;
        if (questId != 0)
        {
            m_entries.Add(HUDIdQuest.create(questId));
        }
    }
}
