using UnityEngine;

/// <summary>
/// The game in play on the field; there is none (GetInstance is null) until the field runs.
/// </summary>
public class GameTask
{
    private static GameTask s_instance;

    private CharScheduler m_charScheduler = new CharScheduler();

    public static GameTask GetInstance()
    {
        return s_instance;
    }

    /// <summary>
    /// The bag closed with an item to hold or eat (or none).
    /// </summary>
    public void CloseInventory(GameDefs.Action in_action, int in_itemInfoId)
    {
        Debug.Log("Inventory: " + in_action + " " + in_itemInfoId);
    }

    public CharScheduler GetCharScheduler()
    {
        return m_charScheduler;
    }

    /// <summary>
    /// Moves the player to another map; in_onPhase is asked the phase after the jump.
    /// </summary>
    public void MapJump(MapJumpTable in_table, System.Func<GameTask, int> in_onPhase, bool in_fade, int in_wait)
    {
        Debug.Log("MapJump: " + in_table.mapID + " (" + in_table.pos.x + ", " + in_table.pos.y + ")");
    }
}
