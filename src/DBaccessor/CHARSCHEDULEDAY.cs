namespace DBaccessor
{
    /// <summary>
    /// Where a character spends today (row = CharDefine id): its map and start cell.
    /// </summary>
    public struct CHARSCHEDULEDAY
    {
        public int mapId;
        public int posx;
        public int posy;
    }
}
