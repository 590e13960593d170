namespace DBaccessor
{
    public class CharDefineData
    {
        /// <summary>
        /// Character ids.
        /// </summary>
        public enum Define
        {
            ANA = 9,
        };
    }
}
