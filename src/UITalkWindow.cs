/// <summary>
/// The talk window; MessageFix puts the tag words into a message.
/// </summary>
public class UITalkWindow
{
    /// <summary>The item name that "{item}" in a message stands for.</summary>
    public static string itemname = "";

    private static UITalkWindow s_instance;

    public static UITalkWindow GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new UITalkWindow();
        }
        return s_instance;
    }

    public string MessageFix(string in_message)
    {
        return in_message.Replace("{item}", itemname);
    }
}
