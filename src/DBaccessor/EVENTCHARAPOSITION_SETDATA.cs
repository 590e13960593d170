namespace DBaccessor
{
    /// <summary>
    /// A cell and a facing (0 down, 1 right, 2 up, 3 left, -1 none).
    /// </summary>
    public struct EVENTCHARAPOSITION_SETDATA
    {
        public float posx;
        public float posy;
        public int dir;
    }
}
