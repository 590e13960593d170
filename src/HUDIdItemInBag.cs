/// <summary>
/// An item in the bag, shown with how many the bag holds.
/// </summary>
public class HUDIdItemInBag : HUDIdItem
{
    /// <summary>How many of one kind of item the bag holds at most.</summary>
    public const int BAG_CAPACITY = 999;

    public static new HUDIdItemInBag create(int in_itemInfoId)
    {
        return new HUDIdItemInBag() { m_itemInfoId = in_itemInfoId };
    }

    /// <summary>
    /// How many more products of in_perOne items each the bag can take.
    /// </summary>
    public static int getCapacityInBag(int in_itemInfoId, int in_perOne)
    {
        int have = SaveDataManager.GetInstance().GetSaveData().m_PlayerData.GetHaveItem(in_itemInfoId);
        return (BAG_CAPACITY - have) / in_perOne;
    }

    public int getCount()
    {
        return SaveDataManager.GetInstance().GetSaveData().m_PlayerData.GetHaveItem(m_itemInfoId);
    }

    public override string getText()
    {
        return base.getText() + " x" + getCount();
    }
}
