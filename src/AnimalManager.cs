using System.Collections.Generic;

/// <summary>
/// The animals the player keeps, held in the save data.
/// </summary>
public class AnimalManager
{
    /// <summary>
    /// One kept animal.
    /// </summary>
    [System.Serializable]
    public class Animal
    {
        public uint m_uid;
        public string m_name;
        public bool m_isBird;
    }

    private static AnimalManager s_instance;

    public static AnimalManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new AnimalManager();
        }
        return s_instance;
    }

    private static List<Animal> animals()
    {
        return SaveDataManager.GetInstance().GetSaveData().m_animals;
    }

    public int GetAnimalNum()
    {
        return animals().Count;
    }

    public Animal GetAnimalIdx(int in_index)
    {
        return animals()[in_index];
    }

    /// <summary>
    /// The animal's character on the map; kept animals have none here.
    /// </summary>
    public BlgCharController GetAnimal(uint in_uid)
    {
        return null;
    }

    /// <summary>
    /// The animal of that uid leaves (sold).
    /// </summary>
    public void RemoveAnimal(uint in_uid)
    {
        animals().RemoveAll(animal => animal.m_uid == in_uid);
    }
}
