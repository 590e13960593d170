/// <summary>
/// The item the player holds in hand.
/// </summary>
public class PlayerHoldController
{
    private int m_itemId;

    /// <summary>Classification of the fence items.</summary>
    private const sbyte CLASSIFICATION_FENCE = 17;

    public static bool IsFence(int in_itemId)
    {
        return g_db.ItemInfo[in_itemId].classification_type == CLASSIFICATION_FENCE;
    }

    public void SetHoldItem(int in_itemId)
    {
        m_itemId = in_itemId;
    }

    public bool IsHoldItem()
    {
        return m_itemId != 0;
    }

    /// <summary>
    /// The player puts the item away.
    /// </summary>
    public void ResetHoldItem(BlgCharController in_player)
    {
        m_itemId = 0;
    }
}
