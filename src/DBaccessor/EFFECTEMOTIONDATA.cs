namespace DBaccessor
{
    /// <summary>
    /// An emotion balloon: its icon effect, whether it loops and its sound (0 none).
    /// </summary>
    public struct EFFECTEMOTIONDATA
    {
        public int isLoop;
        public int effectId;
        public int sound;
    }
}
