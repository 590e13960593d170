/// <summary>
/// The feed items' table (g_db.BaitItem, from ITEMINFO.result).
/// </summary>
public class DBSerializerItemBaitItem
{
    /// <summary>
    /// One feed item: fish bite it at fish_caught_rate (0 = animal feed).
    /// </summary>
    public struct BAITITEM
    {
        public int fish_caught_rate;
    }
}
