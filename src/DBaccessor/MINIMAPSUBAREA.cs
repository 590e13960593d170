namespace DBaccessor
{
    /// <summary>
    /// A map inside a mini map area (g_db.MiniMapSubArea) with the flag that opens it.
    /// </summary>
    public struct MINIMAPSUBAREA
    {
        public int mapId;
        public int openFlag;
        public int icon_posx;
        public int icon_posy;
    }
}
