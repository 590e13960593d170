/// <summary>
/// Items just gotten, for the strobe message.
/// </summary>
public class HUDIdItemObtained : HUDIdItem
{
    /// <summary>
    /// Protected so HUDIdItemFished can set these in its own create.
    /// </summary>
    protected int m_num;
    protected bool m_newRecord;

    public static HUDId create(int in_itemInfoId, int in_num, bool in_newRecord)
    {
        return new HUDIdItemObtained() { m_itemInfoId = in_itemInfoId, m_num = in_num, m_newRecord = in_newRecord };
    }

    public override string getText()
    {
        // Example: 5 of an item as a new record reads Strobe_obtained, the item name, " x5", then
        // Strobe_new; without a record the last part is left off.
        return MessageData.GetLocal("Strobe_obtained") + " " + base.getText() + " x" + m_num + (m_newRecord ? " " + MessageData.GetLocal("Strobe_new") : "");
    }
}
