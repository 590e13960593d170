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
    /// Writes the save data in play to the slot, with the map the player is on and the position.
    /// </summary>
    public void Save(int in_slot)
    {
        BlgCharController player = CharManager.GetInstance().Get(PlayerController.GetInstance().GetCharID());
        if (MapManager.IsValid() && player != null)
        {
            m_saveData.m_mapID = MapManager.GetInstance().GetMapID();
            m_saveData.m_playerPos = player.GetPos();
        }
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(GetSlotPath(in_slot), JsonUtility.ToJson(m_saveData, true));
    }

    /// <summary>
    /// Makes the slot's save data the one in play; a shorter flag list is filled up with 0.
    /// </summary>
    public void Load(int in_slot)
    {
        m_saveData = JsonUtility.FromJson<SaveData>(File.ReadAllText(GetSlotPath(in_slot)));
        System.Array.Resize(ref m_saveData.m_flagData.m_flag, FlagData.FLAG_MAX);
    }
}
