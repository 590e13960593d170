namespace DBaccessor
{
    /// <summary>
    /// One character definition (g_db.CharDefine).
    /// </summary>
    public struct CHARDEFINE
    {
        public int orderQuestId;
        public int isQuestReceive;
        public int partherevent;
        public int marriage;
        public int icondataId;
        public int isAct;
        public int picturebook_flag;
        public int type;
    }
}
