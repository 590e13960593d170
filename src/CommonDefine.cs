public class CommonDefine
{
    /// <summary>
    /// Character ids.
    /// </summary>
    public static class CHARA_ID
    {
        public const int BUGGY = 43;
    }
}
