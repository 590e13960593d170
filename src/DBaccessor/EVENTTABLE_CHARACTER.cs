namespace DBaccessor
{
    /// <summary>
    /// A bust-up of a talk line: character id (0 none), face, motion and effect.
    /// </summary>
    public struct EVENTTABLE_CHARACTER
    {
        public int id;
        public int face;
        public int motion;
        public int effect;
    }
}
