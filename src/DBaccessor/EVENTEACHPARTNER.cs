namespace DBaccessor
{
    /// <summary>
    /// The calendar talks of one partner (rows by CharDefine.partherevent): first rows of
    /// g_db.EventTableCalendar and invitation flag ids. Arrays go by the getter's second argument
    /// (the invitation type 0 to 2, or 0 unmarried and 1 married).
    /// </summary>
    public struct EVENTEACHPARTNER
    {
        public int charId;
        public int[] date_start;
        public int[] invitefestival_invite_event_id;
        public int[] invitefestival_invite_flag_id;
        public int[] invitefestival_invited_event_id;
        public int[] firework_event00;
        public int[] firework_event01;
        public int[] firework_event02;
        public int[] starynight_event00;
        public int[] starynight_event01;
        public int[] starynight_event02;
        public int[] moon_event00;
        public int[] moon_event01;
        public int[] moon_event02;
        public int[] newYearsEve_event20;
        public int[] newYearsEve_event21;
        public int A08_event00;
        public int A08_event00_A1;
        public int A08_event00_A2;
        public int A08_event10;
        public int A08_invite_flag_id;
        public int A09_event00;
        public int A09_event00_A1;
        public int A09_event00_A2;
    }
}
