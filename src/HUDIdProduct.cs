/// <summary>
/// Ids of products that traders deal in.
/// </summary>
public class HUDIdProduct
{
    public enum eTraderId
    {
        none,
    };
}
