/// <summary>
/// The picture book: every item of g_db.ItemInfo.
/// </summary>
public class HUDIdSetPictureBook : HUDIdSet
{
    public override void updateEntry()
    {
        m_entries.Clear();
        for (int i = 0; i < g_db.ItemInfo.GetSize(); i++)
        {
            if (g_db.ItemInfo.Contains(i))
            {
                m_entries.Add(HUDIdItem.create(i));
            }
        }
    }
}
