/// <summary>
/// Result of the material choice: a material set was chosen.
/// </summary>
public class HUDRsltWndDlgCraftMaterialSelect : HUDRsltWnd
{
    public static HUDRsltWndDlgCraftMaterialSelect create(HUDIdRecipeMaterialSet in_materialSet)
    {
        HUDRsltWndDlgCraftMaterialSelect ret = new HUDRsltWndDlgCraftMaterialSelect();
        ret.setStatus(eFinishStatus.decide);
        return ret;
    }
}
