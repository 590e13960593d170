/// <summary>
/// Controls the player's character.
/// </summary>
public class PlayerController
{
    /// <summary>Character id of the player's character.</summary>
    private const int PLAYER_CHAR_ID = 0;

    private static PlayerController s_instance;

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
}
