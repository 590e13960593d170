/// <summary>
/// Flag ids (FlagData) of the festivals and the anniversary invitations.
/// </summary>
public enum GTFLAG
{
    FestivalId = 1640,
    DogRaceRank = 1641,
    FishingSecondPhase = 1642,
    AnnifersaryPrayerOK1st = 1643,
    AnnifersaryPrayerOK2nd = 1644,
    AnnifersaryPrayerOK3rd = 1645,
}
