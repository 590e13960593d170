/// <summary>
/// How many of an item to put into the storage (up to what the bag holds) or, below 0, to take
/// out of it (up to what it holds).
/// </summary>
public class HUDWndDlgItemSelectStorage : HUDWndDlgItemSelectNum
{
    private int m_itemInfoId;

    public void setup(int in_itemInfoId, int in_initNum)
    {
        m_itemInfoId = in_itemInfoId;
        PlayerData playerData = SaveDataManager.GetInstance().GetSaveData().m_PlayerData;
        int max = playerData.GetHaveItem(in_itemInfoId);
        int min = -playerData.GetStockItem(in_itemInfoId);
        setupNum(UnityEngine.Mathf.Clamp(in_initNum, min, max), min, max, 1);
    }

    protected override HUDRsltWnd createResult()
    {
        return HUDRsltWndDlgItemSelectStorage.createSelected(m_itemInfoId, m_num);
    }
}
