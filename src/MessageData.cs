/// <summary>
/// The game's text by message key (see Message.MessageTable). A key with no text is passed
/// through as it is.
/// </summary>
public static class MessageData
{
    private static Message.MessageTable s_table;

    public static string GetLocal(string in_key)
    {
        if (s_table == null)
        {
            s_table = new Message.MessageTable();
        }
        string text;
        return in_key != null && s_table.TryGet(in_key, out text) ? text : in_key;
    }
}
