using System;
using UnityEngine;

/// <summary>
/// The game in play: new game, map jumps and the field.
/// </summary>
public class GameTask
{
    public enum GamePhase
    {
        None,
    };

    private const string OPENING_EVENT = "CH00_001";

    private static GameTask s_instance;

    public MapDistribute m_mapDistribute = new MapDistribute();
    private CharScheduler m_charScheduler = new CharScheduler();
    private bool m_isInGame = false;

    // The mine: its floors (from 1 down) are on the mine's map, its entrance on the mountain's.
    private const int MINE_MAP_ID = 12;
    private const int MINE_ENTRANCE_MAP_ID = 5;
    private int m_mineFloor = 0;

    public static GameTask GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new GameTask();
        }
        return s_instance;
    }

    public bool IsInGame()
    {
        return m_isInGame;
    }

    /// <summary>
    /// A new game: everyone is met for the first time, and the opening plays.
    /// </summary>
    public void StartNewGame()
    {
        m_isInGame = true;
        SaveDataManager.GetInstance().GetSaveData().m_eventParamData.InitNPC();
        EventManager.GetInstance().StartEventScript(OPENING_EVENT);
    }

    /// <summary>
    /// The player is on the field (the events are over).
    /// </summary>
    public void StartField()
    {
        m_isInGame = true;
        Debug.Log("field");
        HUDManager.GetInstance().statusActive(true, false);
        ScriptBase.SB_BagShortcutActive();
        ScriptBase.SB_MainMenuShortcutActive();
    }

    /// <summary>
    /// A loaded game: the player enters the saved map at the saved position, then the field.
    /// </summary>
    public void StartLoadedGame()
    {
        EnterSavedMap();
        StartField();
    }

    /// <summary>
    /// The player enters the map and position of the save data in play (a load from the title or the main menu).
    /// </summary>
    public void EnterSavedMap()
    {
        SaveData save = SaveDataManager.GetInstance().GetSaveData();
        int playerID = PlayerController.GetInstance().GetCharID();
        if (CharManager.GetInstance().Get(playerID) == null)
        {
            CharManager.GetInstance().Create(CharDefineManager.GetInstance().GetCharDefine(playerID), "stand", 0);
        }
        MapJumpTable table = new MapJumpTable();
        table.mapID = save.m_mapID;
        table.position = save.m_playerPos;
        table.dir = BlgCharController.CharDirection.front;
        MapJump(table, null);
    }

    /// <summary>
    /// The bag closed with an item to hold or eat (or none).
    /// </summary>
    public void CloseInventory(GameDefs.Action in_action, int in_itemInfoId)
    {
        Debug.Log("Inventory: " + in_action + " " + in_itemInfoId);
        if (in_action != GameDefs.Action.eat)
        {
            PlayerController.GetInstance().m_hold.SetHoldItem(in_itemInfoId);
        }
    }

    public CharScheduler GetCharScheduler()
    {
        return m_charScheduler;
    }

    public MapDistribute.Info? GetMapDistribute()
    {
        return m_mapDistribute.m_info;
    }

    /// <summary>
    /// Loads the map (flag 5 set: in event mode) with the player at the table's position, then
    /// in_cb gives the phase to go on with.
    /// </summary>
    public void MapJump(MapJumpTable in_table, Func<GameTask, GamePhase> in_cb)
    {
        if (MapManager.GetInstance().LoadMap(in_table.mapID))
        {
            Debug.Log("Map " + in_table.mapID + (EventManager.GetInstance().CheckFlag(5) ? " (event)" : ""));
        }
        BlgCharController player = CharManager.GetInstance().Get(PlayerController.GetInstance().GetCharID());
        if (player != null)
        {
            player.SetPos(in_table.pos != null ? MapRenderer.GetInstance().GetCellCenter(in_table.pos) : in_table.position);
            player.SetDirection(in_table.dir, false);
        }
        if (in_cb != null)
        {
            in_cb(this);
        }
    }

    /// <summary>
    /// The mini map's fast travel: the jump with its fade and wait.
    /// </summary>
    public void MapJump(MapJumpTable in_table, Func<GameTask, GamePhase> in_cb, bool in_fade, int in_wait)
    {
        MapJump(in_table, in_cb);
    }

    /// <summary>
    /// The mine's stairs down: the next floor.
    /// </summary>
    public void OnDownMine()
    {
        m_mineFloor++;
        Debug.Log("Mine floor " + m_mineFloor);
        mineJump(MINE_MAP_ID);
    }

    /// <summary>
    /// Out of the mine, to its entrance.
    /// </summary>
    public void OnExitMine()
    {
        m_mineFloor = 0;
        Debug.Log("Mine exit");
        mineJump(MINE_ENTRANCE_MAP_ID);
    }

    private void mineJump(int in_mapID)
    {
        MapJumpTable table = new MapJumpTable();
        table.mapID = in_mapID;
        table.dir = BlgCharController.CharDirection.front;
        MapJump(table, null);
    }
}
