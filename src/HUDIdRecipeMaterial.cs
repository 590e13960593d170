/// <summary>
/// An item as a recipe's material: how many the recipe takes of it and how many the bag holds.
/// </summary>
public class HUDIdRecipeMaterial : HUDId
{
    private int m_itemInfoId;
    private int m_consumeCount;

    public HUDIdRecipeMaterial(int in_itemInfoId, int in_consumeCount)
    {
        m_itemInfoId = in_itemInfoId;
        m_consumeCount = in_consumeCount;
    }

    public HUDId getId()
    {
        return HUDIdItem.create(m_itemInfoId);
    }

    public int getConsumeCount()
    {
        return m_consumeCount;
    }

    public int getCount()
    {
        return HUDIdItemInBag.create(m_itemInfoId).getCount();
    }

    public bool isConsumable()
    {
        return getCount() >= m_consumeCount;
    }

    public override string getKey()
    {
        return "Material" + m_itemInfoId;
    }

    public override string getText()
    {
        return getId().getText() + " " + m_consumeCount + "/" + getCount();
    }
}
