/// <summary>
/// The item the player holds in hand.
/// </summary>
public class PlayerHoldController
{
    private int m_itemId;

    /// <summary>
    /// Fences are the only items of classes 16 and 17 the player may hold; no fence item is known yet.
    /// </summary>
    public static bool IsFence(int in_itemId)
    {
        return false;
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
