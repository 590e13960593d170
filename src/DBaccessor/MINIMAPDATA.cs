namespace DBaccessor
{
    /// <summary>
    /// One area of the mini map (g_db.MiniMapData, rows 1 to 10): its name, the flag that opens
    /// it, where its icons sit, its sub areas (MiniMapSubArea rows, 0 = none) and where a jump to
    /// it lands.
    /// </summary>
    public struct MINIMAPDATA
    {
        public string areaName;
        public int openFlag;
        public int icon_posx;
        public int icon_posy;
        public int[] subarea;
        public int jump_posx;
        public int jump_posy;
        public int mapId;
    }
}
