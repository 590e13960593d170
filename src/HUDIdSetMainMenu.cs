using System;

/// <summary>
/// The main menu's entries; the credit and map entries show only when the filter allows them.
/// </summary>
public class HUDIdSetMainMenu : HUDIdSet
{
    public class FilterParams
    {
        public bool m_useCredit = true;
        public bool m_useMiniMap = true;
    }

    private FilterParams m_filter = new FilterParams();

    public FilterParams getFilter()
    {
        return m_filter;
    }

    public override void updateEntry()
    {
        m_entries.Clear();
        foreach (HUDIdMainMenu.eContent content in Enum.GetValues(typeof(HUDIdMainMenu.eContent)))
        {
            if ((content == HUDIdMainMenu.eContent.credit && !m_filter.m_useCredit)
                || (content == HUDIdMainMenu.eContent.map && !m_filter.m_useMiniMap))
            {
                continue;
            }
            m_entries.Add(HUDIdMainMenu.create(content));
        }
    }
}
