/// <summary>
/// A recipe that turns materials into a product item.
/// </summary>
public class HUDIdRecipeTradeItem : HUDIdRecipeBase
{
    public enum eRecipeTradeItemType
    {
        food,
        fertilizer,
        windmill,
    };
}
