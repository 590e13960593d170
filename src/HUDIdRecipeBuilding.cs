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
        EventManager.GetInstance().SetFlag(m_recipe.flag);
    }
}
