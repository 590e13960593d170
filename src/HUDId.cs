/// <summary>
/// Base of the ids that HUD lists and panels show.
/// </summary>
public class HUDId
{
    public enum eIdType
    {
        shipItem,
        shipItemAnimal,
    };
}
