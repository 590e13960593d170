/// <summary>
/// A fish just caught, with its size, for the strobe message.
/// </summary>
public class HUDIdItemFished : HUDIdItemObtained
{
    private int m_size;

    public static HUDId create(int in_itemInfoId, int in_num, bool in_newRecord, int in_size)
    {
        return new HUDIdItemFished() { m_itemInfoId = in_itemInfoId, m_num = in_num, m_newRecord = in_newRecord, m_size = in_size };
    }

    public override string getText()
    {
        return base.getText() + " " + m_size + " cm";
    }
}
