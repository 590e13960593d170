namespace DBaccessor
{
    /// <summary>
    /// A map: whether the horse may come in.
    /// </summary>
    public struct MAPINFO
    {
        public int isEnterHorse;
    }
}
