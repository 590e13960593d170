/// <summary>
/// A kept animal, by its index in AnimalManager.
/// </summary>
public class HUDIdCharaLivestock : HUDId
{
    /// <summary>
    /// getKey and getText both use this index as it stands, so they name whichever animal
    /// AnimalManager holds at that index when they are called.
    /// </summary>
    public int m_animalManagerIndex;

    public static HUDId create(int in_animalManagerIndex)
    {
        return new HUDIdCharaLivestock() { m_animalManagerIndex = in_animalManagerIndex };
    }

    public override string getKey()
    {
        return "Animal" + m_animalManagerIndex;
    }

    public override string getText()
    {
        // The name is read from AnimalManager on each call rather than kept here.
        return AnimalManager.GetInstance().GetAnimalIdx(m_animalManagerIndex).m_name;
    }
}
