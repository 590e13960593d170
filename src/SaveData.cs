using System;

/// <summary>
/// Everything a save slot holds.
/// </summary>
[Serializable]
public class SaveData
{
    public PlayerData m_PlayerData = new PlayerData();
    public StatusData m_statusData = new StatusData();
    public EquipData m_equipData = new EquipData();
    public FlagData m_flagData = new FlagData();
    public UserData m_userData = new UserData();
    public EventParamData m_eventParamData = new EventParamData();
    public System.Collections.Generic.List<AnimalManager.Animal> m_animals = new System.Collections.Generic.List<AnimalManager.Animal>();
    /// <summary>The map the player is on (the home, map 8, when a file has none) and the player's map position.</summary>
    public int m_mapID = 8;
    public UnityEngine.Vector2 m_playerPos;
}
