/// <summary>
/// Event flag ids; the EVENT_CHARACTER ones are the marriage partners' character ids.
/// </summary>
public enum FLAG_ID
{
    EVENT_CHARACTER_LIU = 9,
    EVENT_CHARACTER_ANA = 9,
    EVENT_CHARACTER_ELMA = 10,
    EVENT_CHARACTER_MARY = 11,
    EVENT_CHARACTER_LUCY = 12,
    EVENT_CHARACTER_IRIS = 13,
    EVENT_CHARACTER_TAKERU = 14,
    EVENT_CHARACTER_JAKE = 15,
    EVENT_CHARACTER_JIN = 16,
    EVENT_CHARACTER_CANON = 17,
    EVENT_CHARACTER_VERSE = 18,
};
