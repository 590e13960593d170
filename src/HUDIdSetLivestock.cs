/// <summary>
/// The kept animals: all of them, only the birds or all but the birds.
/// </summary>
public class HUDIdSetLivestock : HUDIdSet
{
    private HUDCtrlScrollList.eListType m_type;

    public HUDIdSetLivestock(HUDCtrlScrollList.eListType in_type)
    {
        m_type = in_type;
    }

    public override void updateEntry()
    {
        m_entries.Clear();
        AnimalManager animalManager = AnimalManager.GetInstance();
        for (int i = 0; i < animalManager.GetAnimalNum(); i++)
        {
            bool isBird = animalManager.GetAnimalIdx(i).m_isBird;
            if ((m_type == HUDCtrlScrollList.eListType.livestockBirdOnly && !isBird)
                || (m_type == HUDCtrlScrollList.eListType.livestockIgnoreBird && isBird))
            {
                continue;
            }
            m_entries.Add(HUDIdCharaLivestock.create(i));
        }
    }
}
