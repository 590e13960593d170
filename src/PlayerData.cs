using System;
using System.Collections.Generic;

/// <summary>
/// The player's bag and holdings.
/// </summary>
[Serializable]
public class PlayerData
{
    /// <summary>
    /// One kind of item in the bag and how many of it.
    /// </summary>
    [Serializable]
    public class HaveItem
    {
        public int m_itemInfoId;
        public int m_num;
    }

    /// <summary>The bag, in the order the items came in.</summary>
    public List<HaveItem> m_haveItem = new List<HaveItem>();

    /// <summary>What the storages hold (locker, refrigerator and the others share it).</summary>
    public List<HaveItem> m_stockItem = new List<HaveItem>();

    public int GetHaveItem(int in_itemInfoId)
    {
        HaveItem item = m_haveItem.Find(x => x.m_itemInfoId == in_itemInfoId);
        return item == null ? 0 : item.m_num;
    }

    /// <summary>
    /// Sets how many of the item the bag holds; at 0 the item leaves the bag. in_viewMessage
    /// tells the player what was gotten.
    /// </summary>
    public void SetHaveItem(int in_itemInfoId, int in_num, bool in_viewMessage)
    {
        int before = GetHaveItem(in_itemInfoId);
        m_haveItem.RemoveAll(x => x.m_itemInfoId == in_itemInfoId && in_num <= 0);
        HaveItem item = m_haveItem.Find(x => x.m_itemInfoId == in_itemInfoId);
        if (item == null && in_num > 0)
        {
            item = new HaveItem() { m_itemInfoId = in_itemInfoId };
            m_haveItem.Add(item);
        }
        if (item != null)
        {
            item.m_num = in_num;
        }
        if (in_viewMessage && in_num > before)
        {
            UnityEngine.Debug.Log("Got " + MessageData.GetLocal(g_db.ItemInfo[in_itemInfoId].name_msgId) + " x" + (in_num - before));
        }
    }

    public int GetStockItem(int in_itemInfoId)
    {
        HaveItem item = m_stockItem.Find(x => x.m_itemInfoId == in_itemInfoId);
        return item == null ? 0 : item.m_num;
    }

    /// <summary>
    /// Moves items between the storage and the bag: in_num more in the bag (negative: into the
    /// storage), as many fewer in the storage.
    /// </summary>
    public void MoveStockItem(int in_itemInfoId, int in_num, bool in_viewMessage)
    {
        int stock = GetStockItem(in_itemInfoId) - in_num;
        m_stockItem.RemoveAll(x => x.m_itemInfoId == in_itemInfoId);
        if (stock > 0)
        {
            m_stockItem.Add(new HaveItem() { m_itemInfoId = in_itemInfoId, m_num = stock });
        }
        SetHaveItem(in_itemInfoId, GetHaveItem(in_itemInfoId) + in_num, in_viewMessage);
    }
}
