/// <summary>
/// An item (g_db.ItemInfo row), shown by its name.
/// </summary>
public class HUDIdItem : HUDId
{
    public int m_itemInfoId;

    /// <summary>
    /// Returns HUDIdItem rather than HUDId, so callers reach m_itemInfoId and
    /// getItemClassificationType without a cast; HUDIdItemInBag and HUDIdItemInStorage hide it with
    /// their own create.
    /// </summary>
    public static HUDIdItem create(int in_itemInfoId)
    {
        return new HUDIdItem() { m_itemInfoId = in_itemInfoId };
    }

    public sbyte getItemClassificationType()
    {
        // The list sets pass this value to HUDIdTab.getTypeByClassificationType to pick the item's
        // tab.
        return g_db.ItemInfo[m_itemInfoId].classification_type;
    }

    public override string getKey()
    {
        return "Item" + m_itemInfoId;
    }

    public override string getText()
    {
        return MessageData.GetLocal(g_db.ItemInfo[m_itemInfoId].name_msgId);
    }
}
