/// <summary>
/// Event positions (g_db.EventCharaPosition rows, or the event ids of map cells for the dog race)
/// of the calendar events. The dog race positions go by four per rank.
/// </summary>
public enum CHARA_EVENT
{
    CHARACTERHOUSE3_PRAYER1 = 1,
    CHARACTERHOUSE4_KEEPER = 13,
    FISHING_PLAYER = 40,
    FISHING_SAM = 41,
    FISHING_MALE_RANK_00 = 42,
    FISHING_MALE_RANK_01 = 43,
    FISHING_MALE_RANK_02 = 44,
    DOG_DOG_RANK_00 = 50,
    DOG_CHARA_RANK_00 = 51,
    DOG_CHARA_RANK_01 = 52,
    DOG_CHARA_RANK_02 = 53,
}
