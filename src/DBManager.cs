public class DBManager
{
    /// <summary>
    /// Tag word slots of the talk window: 5 NPC name, 8 animal name, 12 number, 16 free word.
    /// </summary>
    public enum W_TAGID
    {
        WORD00 = 16,
    };
}
