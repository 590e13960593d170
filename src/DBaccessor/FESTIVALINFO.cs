namespace DBaccessor
{
    /// <summary>
    /// A festival: its contest rivals and spectators, its sponsor and the flags of playing and
    /// entering it.
    /// </summary>
    public struct FESTIVALINFO
    {
        public int play_eventflag_id;
        public int entry_eventflag_id;
        public int sponsor_id;
        public FESTIVALINFO_RIVAL[] rival;
        public FESTIVALINFO_SPECTATOR[] spectator;
    }
}
