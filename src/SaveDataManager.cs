using System.IO;
using UnityEngine;

/// <summary>
/// Keeps the save slots 0 to 2 as files under Application.persistentDataPath and the save data
/// in play.
/// </summary>
public class SaveDataManager
{
    private static SaveDataManager s_instance;

    private SaveData m_saveData = new SaveData();

    public static SaveDataManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new SaveDataManager();
        }
        return s_instance;
    }

    public static string GetSlotPath(int in_slot)
    {
        return Path.Combine(Application.persistentDataPath, "save" + in_slot + ".json");
    }

    public bool IsExist(int in_slot)
    {
        return File.Exists(GetSlotPath(in_slot));
    }

    public SaveData GetSaveData()
    {
        return m_saveData;
    }
}
