/// <summary>
/// The tips (ids from 1 while a title exists), or the lines of one tip's text (tipsContent,
/// in_subId = tip id).
/// </summary>
public class HUDIdSetTips : HUDIdSet
{
    private int m_contentTipsId;

    public HUDIdSetTips(int in_contentTipsId)
    {
        m_contentTipsId = in_contentTipsId;
    }

    public override void updateEntry()
    {
        m_entries.Clear();
        if (m_contentTipsId > 0)
        {
            foreach (string line in MessageData.GetLocal("Tips_text_" + m_contentTipsId).Split('\n'))
            {
                m_entries.Add(new HUDIdText() { m_text = line, m_key = "Line" + m_entries.Count });
            }
            return;
        }
        for (int id = 1; HUDIdTips.isExist(id); id++)
        {
            m_entries.Add(HUDIdTips.create(id));
        }
    }
}
