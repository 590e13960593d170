/// <summary>
/// The player as a resident shown on the HUD.
/// </summary>
public static class HUDIdResidentPlayer
{
    /// <summary>CharDefine row of the player.</summary>
    private const int PLAYER_CHAR_DEFINE_ID = 0;

    public static int getPlayerCharDefineId()
    {
        return PLAYER_CHAR_DEFINE_ID;
    }
}
