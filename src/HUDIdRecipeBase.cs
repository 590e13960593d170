/// <summary>
/// Base of the recipe ids of the crafting windows.
/// </summary>
public class HUDIdRecipeBase : HUDId
{
}
