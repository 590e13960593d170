/*
 * Holds one row of the character table in a struct laid out sequentially, packed to one byte, with
 * Unicode strings.
 */
using System.Runtime.InteropServices;

namespace DBaccessor
{
    /// <summary>
    /// One character: kind, name, flags, and its anime data per outfit.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack=1)]
    public struct CHARDEFINE
    {
        public int type;
        public int sex;
        public string nameID;
        public int nameDisp;
        public int icondataId;
        public int talkSE;
        public int orderQuestId;
        public int isQuestReceive;
        public int isQuesting;
        public int partherevent;
        public int marriage;
        public int isAct;
        public int picturebook_flag;
        public int isDailyTalk;
        public int noTalkDay;
        public int charAnimeId;
        public int isPresentAction;
        /// <summary>
        /// An array field: copying this struct copies the reference, so the copy shares the same
        /// array.
        /// </summary>
        public int[] charAnimeDataID;
    }
}
