/*
 * Adds or removes bag items in the save data in play by reading the current count and setting the
 * new total through PlayerData.SetHaveItem, then logs the change.
 */
using UnityEngine;

/// <summary>
/// Item gain and use with their messages.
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

    public void AddItem(int in_itemId, int in_num, bool in_isUpdateRecord)
    {
        SaveDataManager.GetInstance().GetSaveData().m_PlayerData.SetHaveItem(in_itemId, SaveDataManager.GetInstance().GetSaveData().m_PlayerData.GetHaveItem(in_itemId) + in_num, true);
        Debug.Log("Got item " + in_itemId + " x" + in_num);
    }

    public void UseItem(int in_itemId, int in_num)
    {
        // A total at or below 0 takes the item out of the bag: using 3 of 2 sets -1, which removes
        // it.
        SaveDataManager.GetInstance().GetSaveData().m_PlayerData.SetHaveItem(in_itemId, SaveDataManager.GetInstance().GetSaveData().m_PlayerData.GetHaveItem(in_itemId) - in_num, false);
        Debug.Log("Used item " + in_itemId + " x" + in_num);
    }
}
