/// <summary>
/// An item as a product that a trader deals in.
/// </summary>
public class HUDIdProductItem : HUDIdItem
{
    public HUDIdProduct.eTraderId m_traderId;
}
