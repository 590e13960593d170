namespace DBaccessor
{
    /// <summary>
    /// One sprite of a map sprite set: its animation and map position.
    /// </summary>
    public struct MAPSPRITESET_DISTRIBUTE
    {
        public string animeName;
        public float x;
        public float y;
    }
}
