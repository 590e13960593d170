/// <summary>
/// A recipe that turns materials (and money) into a product item.
/// </summary>
public class HUDIdRecipeTradeItem : HUDIdRecipeBase
{
    public enum eRecipeTradeItemType
    {
        food,
        fertilizer,
        windmill,
    };

    /// <summary>
    /// The recipe table of each type.
    /// </summary>
    public static DBTable<DBaccessor.FOODRECIPE> getTable(eRecipeTradeItemType in_type)
    {
        switch (in_type)
        {
            case eRecipeTradeItemType.fertilizer:
                return g_db.FertilizerRecipe;
            case eRecipeTradeItemType.windmill:
                return g_db.WindmillRecipe;
            default:
                return g_db.FoodRecipe;
        }
    }

    public static HUDIdRecipeTradeItem create(eRecipeTradeItemType in_type, int in_recipeIndex)
    {
        HUDIdRecipeTradeItem id = new HUDIdRecipeTradeItem();
        id.setRecipeRow(in_recipeIndex, getTable(in_type)[in_recipeIndex]);
        return id;
    }

    /// <summary>
    /// True for a recipe that gives no item.
    /// </summary>
    public bool isGenerateItemFlag()
    {
        return m_recipe.item == 0;
    }

    public int getProductItemInfoId()
    {
        return m_recipe.item;
    }

    public int getGenerationNumPerOneProduct()
    {
        return m_recipe.num;
    }

    public int getCurrentProductCount()
    {
        return getProductCount();
    }

    /// <summary>
    /// How many items the current count gives.
    /// </summary>
    public int getCount()
    {
        return getProductCount() * m_recipe.num;
    }

    public override bool isCraftableCapacity(int in_productCount)
    {
        return isGenerateItemFlag() || HUDIdItemInBag.getCapacityInBag(m_recipe.item, m_recipe.num) >= in_productCount;
    }
}
