using System;

/// <summary>
/// The player's bag and holdings.
/// </summary>
[Serializable]
public class PlayerData
{
    public const int ITEM_MAX = 1024;

    /// <summary>
    /// How many of each item id the player has.
    /// </summary>
    public int[] m_haveItem = new int[ITEM_MAX];

    public int GetHaveItem(int in_itemId)
    {
        return m_haveItem[in_itemId];
    }

    /// <summary>
    /// Adds in_num (negative to take away) of the item; the count does not go below 0.
    /// </summary>
    public void SetHaveItem(int in_itemId, int in_num, bool in_isViewMessage)
    {
        m_haveItem[in_itemId] = Math.Max(m_haveItem[in_itemId] + in_num, 0);
    }
}
