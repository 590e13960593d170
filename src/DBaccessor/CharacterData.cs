namespace DBaccessor
{
    public class CharacterData
    {
        /// <summary>
        /// Character ids.
        /// </summary>
        public enum Character
        {
            C_JIN = 16,
            C_BETH = 23,
            C_DAN = 24,
        };

        /// <summary>
        /// Faces.
        /// </summary>
        public enum FACE_ID
        {
            F_TE3 = 3,
        };

        /// <summary>
        /// Motion indexes of a character's motion table.
        /// </summary>
        public enum Motion
        {
            Die1 = 5,
        };
    }
}
