/// <summary>
/// An item of the bag that a trader buys.
/// </summary>
public class HUDIdShipItem : HUDIdShip
{
    public static HUDIdShipItem create(int in_shopInfoId)
    {
        return new HUDIdShipItem() { m_shopInfoId = in_shopInfoId };
    }

    public int getItemInfoId()
    {
        // The item is looked up from the shop row on each call rather than stored.
        return g_db.ShopInfo[m_shopInfoId].item;
    }

    public override eIdType getIdType()
    {
        return eIdType.shipItem;
    }

    public override int getCount()
    {
        // Reads how many the bag holds each time, so the count follows what has already been sold.
        return SaveDataManager.GetInstance().GetSaveData().m_PlayerData.GetHaveItem(getItemInfoId());
    }

    public override string getText()
    {
        // Example: 4 in the bag with a row price of 50 shows the item name, " x4", then 50 as
        // formatted by HUDIdAssetsSheet.convertValueToStringMoney.
        return HUDIdItem.create(getItemInfoId()).getText() + " x" + getCount() + " " + HUDIdAssetsSheet.convertValueToStringMoney(getAskPrice(), DBaccessor.COMMONDEF.COMMONDEF_MONEY_MAX);
    }
}
