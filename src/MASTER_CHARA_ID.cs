/// <summary>
/// Character ids of the player's animals.
/// </summary>
public enum MASTER_CHARA_ID
{
    DOG = 45,
}
