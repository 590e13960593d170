/// <summary>
/// An item as a product that a trader deals in.
/// </summary>
public class HUDIdProductItem : HUDIdItem
{
}
