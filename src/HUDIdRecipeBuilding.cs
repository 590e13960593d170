/// <summary>
/// A building's repair or construction (g_db.BuildingRecipe): built, it sets its flag.
/// </summary>
public class HUDIdRecipeBuilding : HUDIdRecipeBase
{
    public static HUDId create(int in_recipeIndex)
    {
        HUDIdRecipeBuilding id = new HUDIdRecipeBuilding();
        id.setRecipeRow(in_recipeIndex, g_db.BuildingRecipe[in_recipeIndex]);
        return id;
    }

    public void execEvent()
    {
        System.Collections.Generic.List<int> flags = SaveDataManager.GetInstance().GetSaveData().m_flagData.m_flag;
        while (flags.Count <= m_recipe.flag)
        {
            flags.Add(0);
        }
        flags[m_recipe.flag] = 1;
    }
}
