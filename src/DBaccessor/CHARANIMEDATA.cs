namespace DBaccessor
{
    /// <summary>
    /// A character's motions: animation ids by motion index (0 stand).
    /// </summary>
    public struct CHARANIMEDATA
    {
        public int[] motionId;
    }
}
