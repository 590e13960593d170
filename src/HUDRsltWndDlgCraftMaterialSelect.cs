/// <summary>
/// Result of the material choice: the material set, its chosen item set.
/// </summary>
public class HUDRsltWndDlgCraftMaterialSelect : HUDRsltWnd
{
    public HUDIdRecipeMaterialSet m_materialSet;

    public static HUDRsltWndDlgCraftMaterialSelect create(HUDIdRecipeMaterialSet in_materialSet)
    {
        HUDRsltWndDlgCraftMaterialSelect ret = new HUDRsltWndDlgCraftMaterialSelect();
        ret.setStatus(eFinishStatus.decide);
        ret.m_materialSet = in_materialSet;
        return ret;
    }
}
