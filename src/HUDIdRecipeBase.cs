using System.Collections.Generic;

/// <summary>
/// Base of the recipe ids of the crafting windows: a recipe row, how many products to make,
/// and a material set per material (which of its items to use).
/// </summary>
public class HUDIdRecipeBase : HUDId
{
    protected int m_recipeIndex;
    protected DBaccessor.FOODRECIPE m_recipe;
    private int m_currentProductCount = 1;
    private List<HUDIdRecipeMaterialSet> m_materialSetList = new List<HUDIdRecipeMaterialSet>();

    protected void setRecipeRow(int in_recipeIndex, DBaccessor.FOODRECIPE in_recipe)
    {
        m_recipeIndex = in_recipeIndex;
        m_recipe = in_recipe;
        foreach (DBaccessor.RECIPEMATERIAL material in in_recipe.materials)
        {
            m_materialSetList.Add(new HUDIdRecipeMaterialSet(this, material));
        }
    }

    public void setCurrentProductCount(int in_count)
    {
        m_currentProductCount = in_count;
    }

    public int getProductCount()
    {
        return m_currentProductCount;
    }

    /// <summary>
    /// What making the current count costs.
    /// </summary>
    public int getBidPrice()
    {
        return m_recipe.price * m_currentProductCount;
    }

    public bool isEnoughMoney()
    {
        return SaveDataManager.GetInstance().GetSaveData().m_statusData.m_money >= getBidPrice();
    }

    /// <summary>
    /// True when the bag can take in_productCount products.
    /// </summary>
    public virtual bool isCraftableCapacity(int in_productCount)
    {
        return true;
    }

    /// <summary>
    /// True when the money and every material's chosen item cover the current count.
    /// </summary>
    public bool isConsumable()
    {
        return isEnoughMoney() && m_materialSetList.TrueForAll(set => set.isConsumable());
    }

    public int getMaterialSetNum()
    {
        return m_materialSetList.Count;
    }

    public HUDIdRecipeMaterialSet getMaterialSet(int in_index)
    {
        return m_materialSetList[in_index];
    }

    public override string getKey()
    {
        return "Recipe" + m_recipeIndex;
    }

    public override string getText()
    {
        return MessageData.GetLocal(m_recipe.name_msg_id) + " " + HUDIdAssetsSheet.convertValueToStringMoney(getBidPrice(), DBaccessor.COMMONDEF.COMMONDEF_MONEY_MAX);
    }
}
