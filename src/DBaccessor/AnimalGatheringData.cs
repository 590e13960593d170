namespace DBaccessor
{
    public class AnimalGatheringData
    {
        /// <summary>
        /// Animal numbers.
        /// </summary>
        public enum AnimalNo
        {
            ANA = 9,
        };
    }
}
