/// <summary>
/// The bag's items of one tab, in the order they came into the bag.
/// </summary>
public class HUDIdSetItemInBag : HUDIdSet
{
    private HUDIdTab.eType m_tab;

    public HUDIdSetItemInBag(HUDIdTab.eType in_tab)
    {
        m_tab = in_tab;
    }

    public override void updateEntry()
    {
        m_entries.Clear();
        foreach (PlayerData.HaveItem item in SaveDataManager.GetInstance().GetSaveData().m_PlayerData.m_haveItem)
        {
            HUDIdItemInBag id = HUDIdItemInBag.create(item.m_itemInfoId);
            if (HUDIdTab.getTypeByClassificationType(id.getItemClassificationType()) == m_tab)
            {
                m_entries.Add(id);
            }
        }
    }
}
