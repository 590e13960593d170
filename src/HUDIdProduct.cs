/// <summary>
/// Ids of products that traders deal in.
/// </summary>
public class HUDIdProduct
{
    /// <summary>
    /// The traders (SHOPINFO.trader); none is the shipping box, which pays nothing at once.
    /// </summary>
    public enum eTraderId
    {
        none,
        general,
    };
}
