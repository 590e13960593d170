/// <summary>
/// Base of the ids that HUD lists and panels show. A list row is named by getKey() and
/// HUDCtrlValue shows getText().
/// </summary>
public class HUDId
{
    public enum eIdType
    {
        shipItem,
        shipItemAnimal,
    };

    public virtual string getKey()
    {
        return GetType().Name;
    }

    public virtual string getText()
    {
        return "";
    }
}
