/// <summary>
/// The recipes of one recipe table (in_subId = HUDIdRecipeTradeItem.eRecipeTradeItemType).
/// </summary>
public class HUDIdSetRecipe : HUDIdSet
{
    private HUDIdRecipeTradeItem.eRecipeTradeItemType m_type;

    public HUDIdSetRecipe(int in_type)
    {
        // in_subId is cast straight to the enum; a value that none of getTable's cases names gets
        // the food table from its default.
        m_type = (HUDIdRecipeTradeItem.eRecipeTradeItemType)in_type;
    }

    public override void updateEntry()
    {
        m_entries.Clear();
        DBTable<DBaccessor.FOODRECIPE> table = HUDIdRecipeTradeItem.getTable(m_type);
        for (int i = 0; i < table.GetSize(); i++)
        {
            // Only rows the table contains become entries, and each keeps its row index as the
            // recipe index, so gaps in the table are skipped.
            if (table.Contains(i))
            {
                m_entries.Add(HUDIdRecipeTradeItem.create(m_type, i));
            }
        }
    }
}
