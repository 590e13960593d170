/// <summary>
/// What the player can hold in hand.
/// </summary>
public static class PlayerHoldController
{
    /// <summary>Classification of the fence items.</summary>
    private const sbyte CLASSIFICATION_FENCE = 17;

    public static bool IsFence(int in_itemInfoId)
    {
        return g_db.ItemInfo[in_itemInfoId].classification_type == CLASSIFICATION_FENCE;
    }
}
