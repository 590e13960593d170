/// <summary>
/// Animal kinds.
/// </summary>
public enum MASTER_ANIMAL_ID
{
    DOG_RACE = 1,
}
