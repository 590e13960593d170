/// <summary>
/// The player's livestock on the map, by unique id.
/// </summary>
public class AnimalManager
{
    private static AnimalManager s_instance;

    public static AnimalManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new AnimalManager();
        }
        return s_instance;
    }

    /// <summary>
    /// The animal's character; null while no livestock is kept.
    /// </summary>
    public BlgCharController GetAnimal(uint in_uid)
    {
        return null;
    }
}
