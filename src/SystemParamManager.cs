/// <summary>
/// Changes to the player's items made by the game's systems.
/// </summary>
public class SystemParamManager
{
    private static SystemParamManager s_instance;

    public static SystemParamManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new SystemParamManager();
        }
        return s_instance;
    }

    /// <summary>
    /// The player uses in_num of the item: they leave the bag.
    /// </summary>
    public void UseItem(int in_itemInfoId, int in_num)
    {
        PlayerData playerData = SaveDataManager.GetInstance().GetSaveData().m_PlayerData;
        playerData.SetHaveItem(in_itemInfoId, playerData.GetHaveItem(in_itemInfoId) - in_num, false);
    }

    /// <summary>
    /// The player gets in_num of the item into the bag; in_viewMessage tells what was gotten.
    /// </summary>
    public void AddItem(int in_itemInfoId, int in_num, bool in_viewMessage)
    {
        PlayerData playerData = SaveDataManager.GetInstance().GetSaveData().m_PlayerData;
        playerData.SetHaveItem(in_itemInfoId, playerData.GetHaveItem(in_itemInfoId) + in_num, in_viewMessage);
    }
}
