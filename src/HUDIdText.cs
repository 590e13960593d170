/// <summary>
/// A line of text in a list.
/// </summary>
public class HUDIdText : HUDId
{
    public string m_key;
    public string m_text;

    public override string getKey()
    {
        return m_key;
    }

    public override string getText()
    {
        return m_text;
    }
}
