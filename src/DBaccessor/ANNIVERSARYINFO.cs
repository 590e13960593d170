namespace DBaccessor
{
    /// <summary>
    /// An anniversary: whether one may invite to it, its season and invited flags and date type.
    /// </summary>
    public struct ANNIVERSARYINFO
    {
        public int is_invite;
        public int session;
        public int invitedFlag;
        public int date_type;
    }
}
