/// <summary>
/// One material of a recipe: the items that can serve for it and the one chosen.
/// </summary>
public class HUDIdRecipeMaterialSet : HUDId
{
    private HUDIdRecipeBase m_recipe;
    private DBaccessor.RECIPEMATERIAL m_material;
    private int m_currentIndex;

    public HUDIdRecipeMaterialSet(HUDIdRecipeBase in_recipe, DBaccessor.RECIPEMATERIAL in_material)
    {
        m_recipe = in_recipe;
        m_material = in_material;
        // The first item the bag holds enough of is chosen at first.
        m_currentIndex = System.Math.Max(0, System.Array.FindIndex(in_material.items, id => HUDIdItemInBag.create(id).getCount() >= in_material.num));
    }

    public int getSelectableIdNum()
    {
        return m_material.items.Length;
    }

    public int getCurrentIndex()
    {
        return m_currentIndex;
    }

    public void setCurrentIndex(int in_index)
    {
        m_currentIndex = in_index;
    }

    public HUDIdRecipeMaterial getMaterial(int in_index)
    {
        return new HUDIdRecipeMaterial(m_material.items[in_index], m_material.num * m_recipe.getProductCount());
    }

    public bool isConsumable()
    {
        return getMaterial(m_currentIndex).isConsumable();
    }

    public override string getText()
    {
        return getMaterial(m_currentIndex).getText();
    }
}
