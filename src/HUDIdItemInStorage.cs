/// <summary>
/// An item held in the bag or in the storages, shown with both counts.
/// </summary>
public class HUDIdItemInStorage : HUDIdItem
{
    public enum eStorageId
    {
        locker,
        fertilizer,
        refrigerator,
        windmill,
    };

    public static new HUDIdItemInStorage create(int in_itemInfoId)
    {
        return new HUDIdItemInStorage() { m_itemInfoId = in_itemInfoId };
    }

    public override string getText()
    {
        PlayerData playerData = SaveDataManager.GetInstance().GetSaveData().m_PlayerData;
        return base.getText() + " bag " + playerData.GetHaveItem(m_itemInfoId) + " / stored " + playerData.GetStockItem(m_itemInfoId);
    }
}
