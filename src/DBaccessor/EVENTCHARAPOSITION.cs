namespace DBaccessor
{
    /// <summary>
    /// An event position: the cell and facing (setdata, by the value of levelFlag when not 0),
    /// the motion and face to take there (motion 0: none) and whether the shadow shows.
    /// </summary>
    public struct EVENTCHARAPOSITION
    {
        public int levelFlag;
        public EVENTCHARAPOSITION_SETDATA[] setdata;
        public int motion;
        public int face;
        public int isShadow;
    }
}
