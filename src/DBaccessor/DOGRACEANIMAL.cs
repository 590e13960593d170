namespace DBaccessor
{
    /// <summary>
    /// A dog race level (rows 0 to 9): a rival dog whose roll is below its affection runs at it.
    /// </summary>
    public struct DOGRACEANIMAL
    {
        public int affection;
    }
}
