/*
 * Lists, for one tab, each item that is stored or in the bag, once. Stored items come first in
 * storage order, then bag items not already stored, in bag order; the tab filter runs last, on the
 * merged ids.
 */
using System.Collections.Generic;

/// <summary>
/// The items of one tab that the storages or the bag hold: the stored ones first.
/// </summary>
public class HUDIdSetItemInStorage : HUDIdSet
{
    private HUDIdTab.eType m_tab;

    public HUDIdSetItemInStorage(HUDIdTab.eType in_tab)
    {
        m_tab = in_tab;
    }

    public override void updateEntry()
    {
        m_entries.Clear();
        PlayerData playerData = SaveDataManager.GetInstance().GetSaveData().m_PlayerData;
        List<int> ids = new List<int>();
        foreach (PlayerData.HaveItem item in playerData.m_stockItem)
        {
            ids.Add(item.m_itemInfoId);
        }
        foreach (PlayerData.HaveItem item in playerData.m_haveItem)
        {
            // Skips ids already taken from storage, so an item held in both places gets one entry
            // showing both counts.
            if (!ids.Contains(item.m_itemInfoId))
            {
                ids.Add(item.m_itemInfoId);
            }
        }
        foreach (int id in ids)
        {
            HUDIdItemInStorage entry = HUDIdItemInStorage.create(id);
            if (HUDIdTab.getTypeByClassificationType(entry.getItemClassificationType()) == m_tab)
            {
                m_entries.Add(entry);
            }
        }
    }
}
