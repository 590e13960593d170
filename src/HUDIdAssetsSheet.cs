/// <summary>
/// A line of the assets sheet: the player's money or how many items the bag holds.
/// </summary>
public class HUDIdAssetsSheet : HUDId
{
    public enum eAssets
    {
        money,
        items,
    };

    public eAssets m_assets;

    /// <summary>
    /// Money as text with thousands separators, shown as in_max when above it.
    /// </summary>
    public static string convertValueToStringMoney(int in_value, int in_max)
    {
        return System.Math.Min(in_value, in_max).ToString("#,0") + " G";
    }

    public override string getKey()
    {
        return m_assets.ToString();
    }

    public override string getText()
    {
        SaveData saveData = SaveDataManager.GetInstance().GetSaveData();
        if (m_assets == eAssets.money)
        {
            return MessageData.GetLocal("Assets_money") + " " + convertValueToStringMoney(saveData.m_statusData.m_money, DBaccessor.COMMONDEF.COMMONDEF_MONEY_MAX);
        }
        int items = 0;
        foreach (PlayerData.HaveItem item in saveData.m_PlayerData.m_haveItem)
        {
            items += item.m_num;
        }
        return MessageData.GetLocal("Assets_items") + " " + items;
    }
}
