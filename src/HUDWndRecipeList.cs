/// <summary>
/// The recipes of one kind (cooking, fertilizer, windmill): a chosen recipe opens the trade
/// dialog, and what it makes is gathered into the list's result.
/// </summary>
public class HUDWndRecipeList : HUDWndViewList
{
    private HUDRsltWndRecipeList m_result;

    public void setup(HUDIdRecipeTradeItem.eRecipeTradeItemType in_type)
    {
        m_result = HUDRsltWndRecipeList.create(in_type);
        m_scrollList.setup(HUDCtrlScrollList.eListType.recipe, (int)in_type);
    }

    public override void OnDecide(HUDId in_id)
    {
        stopInput();
        HUDManager.PlaySEOpen();
        HUDWndDlgTradeItem dialog = (HUDWndDlgTradeItem)HUDManager.GetInstance().openHUD(HUDManager.eHUD.dlgTradeItem, HUDManager.eTargetSurface.HUD, OnTradeFinished);
        dialog.setup((HUDIdRecipeTradeItem)in_id, "Recipe_make");
    }

    private void OnTradeFinished(HUDRsltWnd in_result)
    {
        if (in_result.m_finishStatus == HUDRsltWnd.eFinishStatus.decide)
        {
            HUDRsltWndDlgTradeItem traded = (HUDRsltWndDlgTradeItem)in_result;
            m_result.addCraftedItem(traded.m_gottenItemInfoId, traded.m_count);
            m_scrollList.refreshList();
        }
        resumeInput(true);
    }

    public override void OnCancelButton()
    {
        HUDManager.PlaySECancel();
        closeHUD(false, m_result);
    }
}
