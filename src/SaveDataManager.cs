using System.IO;
using UnityEngine;

/// <summary>
/// Keeps the save slots 0 to 2 as files under Application.persistentDataPath (save&lt;N&gt;.json,
/// the save data as JSON) and the save data in play.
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

    /// <summary>
    /// Writes the save data in play to the slot.
    /// </summary>
    public void Save(int in_slot)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(GetSlotPath(in_slot), JsonUtility.ToJson(m_saveData, true));
    }

    /// <summary>
    /// Makes the slot's save data the one in play.
    /// </summary>
    public void Load(int in_slot)
    {
        m_saveData = JsonUtility.FromJson<SaveData>(File.ReadAllText(GetSlotPath(in_slot)));
    }
}
