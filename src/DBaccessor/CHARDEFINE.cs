namespace DBaccessor
{
    /// <summary>
    /// A character: name, sex, talk sound, motions, and the flags the events keep for it.
    /// </summary>
    public struct CHARDEFINE
    {
        public string nameID;
        public int sex;
        public int talkSE;
        public int charAnimeId;
        public int isPresentAction;
        public int marriage;
        public int picturebook_flag;
        public int nameDisp;
        public int isDailyTalk;
        public int noTalkDay;
        public int isQuesting;
        public int isQuestReceive;
        public int orderQuestId;
        public int partherevent;
        public int icondataId;
        public int isAct;
        public int type;
    }
}
