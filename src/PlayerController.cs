using UnityEngine;

/// <summary>
/// The player's character: its id, what it holds, its control and its sleep.
/// </summary>
public class PlayerController
{
    public enum ActionMode
    {
        FarmMode,
    };

    // The player's character id (2 is her bust-up).
    private const int PLAYER_CHAR_ID = 1;

    private static PlayerController s_instance;

    public PlayerHoldController m_hold = new PlayerHoldController();
    private ActionMode m_actionMode = ActionMode.FarmMode;
    private bool m_isControl = true;
    private bool m_isGridMarker = false;

    public static PlayerController GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new PlayerController();
        }
        return s_instance;
    }

    public int GetCharID()
    {
        return PLAYER_CHAR_ID;
    }

    /// <summary>
    /// Changes the mode, putting away what the player holds; in_cb(player) when done.
    /// </summary>
    public void SetActionMode(ActionMode in_mode, bool in_isDropItem, bool in_isMapJump, System.Action<BlgCharController> in_cb)
    {
        m_actionMode = in_mode;
        BlgCharController player = CharManager.GetInstance().Get(GetCharID());
        if (in_isDropItem)
        {
            m_hold.ResetHoldItem(player);
        }
        in_cb(player);
    }

    public void ResetAllMarker()
    {
        m_isGridMarker = false;
    }

    public void ResetGridMarker()
    {
        m_isGridMarker = false;
    }

    public void UpdateGridMarker()
    {
        m_isGridMarker = m_isControl;
    }

    /// <summary>
    /// The player takes the character back after an event.
    /// </summary>
    public void ExitControll(BlgCharController in_player)
    {
        m_isControl = true;
    }

    /// <summary>
    /// Goes to bed: the night passes and the screen fades back in on the next morning.
    /// </summary>
    public void SetSleeping(bool in_isSleep)
    {
        Debug.Log("Sleeping");
        GameTimeController.GetInstance().SetTime(6, 0);
        ScreenFadeMask.GetInstance().FadeIn(0.6f);
    }
}
