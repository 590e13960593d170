namespace DBaccessor
{
    /// <summary>
    /// One talk line of the calendar events: speaker, message key, wait, sounds and bust-ups; a row
    /// with eventEnd 1 ends the talk.
    /// </summary>
    public struct EVENTTABLECALENDAR
    {
        public int eventEnd;
        public int nametype;
        public int msgCharacter;
        public string msgFile;
        public float wait;
        public int se;
        public int bgm;
        public EVENTTABLE_CHARACTER[] character;
    }
}
