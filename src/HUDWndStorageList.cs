/*
 * Lists the items of one storage in tabs and lets the player move a chosen count of an item in or
 * out of it. setup must run first, because it builds the result returned on cancel and the tab set
 * for the storage id. Picking an item hides the list and opens a count dialog and an item info
 * window. The dialog's callback closes the info window, then applies a nonzero count to the save
 * data and shows the list again, or closes this window for a finish status other than decide or
 * cancel.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDWndStorageList : HUDWndListBase
{
    private HUDRsltWndStorage m_result;

    private bool m_readOnly;

    //----------------------

    public HUDWndStorageList()
    {
    }

    public void setup(HUDIdItemInStorage.eStorageId in_storageId, bool in_readOnly)
    {
        // closeHUD hands this result back when the player cancels out of the list.
        m_result = HUDRsltWndStorage.create(in_storageId);

        m_readOnly = in_readOnly;

        base.setup(getTabArray(in_storageId), (int)in_storageId);
    }

    //----------------------

    // キャンセルボタンの通知.
    public override void OnCancelButton()
    {
        // Until the window reports it is stable, the cancel button is ignored.
        if (!isStabled())
        {
            return;
        }

        HUDManager.PlaySECancel();

        closeHUD(false, m_result);
    }

    // 決定の通知の通知.
    public override void OnDecide(HUDId in_id)
    {
        if (!isStabled())
        {
            return;
        }

        // In read-only mode a decision only plays the cancel sound, and the list stays open.
        if (m_readOnly)
        {
            HUDManager.PlaySECancel();

            return;
        }

        HUDIdItemInStorage idItem = (HUDIdItemInStorage)in_id;

        // The list is hidden here, and the count dialog's callback shows it again on both decide
        // and cancel.
        hide();

        HUDManager hudMgr = HUDManager.GetInstance();
        hudMgr.dlgItemSelectStorageActive(idItem.m_itemInfoId, 1, OnSelectCountSending);
        hudMgr.dlgItemInfoActive(idItem.m_itemInfoId, null);
    }

    //----------------------

    // 個数選択の終了通知.
    private void OnSelectCountSending(HUDRsltWnd in_result)
    {
        // 情報ウィンドウを閉じておく.
        HUDManager.GetInstance().dlgItemInfoInactive();

        // Any finish status other than decide or cancel also closes this list, and passes the
        // dialog's own result up instead of m_result.
        if (in_result.m_finishStatus == HUDRsltWnd.eFinishStatus.decide)
        {
            OnSelectCountSendingOnDecide((HUDRsltWndDlgItemSelectStorage)in_result);
        }
        else if (in_result.m_finishStatus == HUDRsltWnd.eFinishStatus.cancel)
        {
            OnSelectCountSendingOnCancel();
        }
        else
        {
            // reset.
            closeHUD(true, in_result);
        }
    }

    // 決定.
    private void OnSelectCountSendingOnDecide(HUDRsltWndDlgItemSelectStorage in_result)
    {
        // セーブデータに反映.
        if (in_result.m_num != 0)
        {
            PlayerData playerData = SaveDataManager.GetInstance().GetSaveData().m_PlayerData;

            // Any nonzero count is negated before MoveStockItem: 3 becomes -3 and -2 becomes 2.
            // The list is then shown and refreshed so the new amounts appear. A count of 0 is
            // handled as a cancel.
            if (in_result.m_num > 0)
            {
                // in to stock.
                playerData.MoveStockItem(in_result.m_itemInfoId, -in_result.m_num, false);
            }
            else if (in_result.m_num < 0)
            {
                // out from stock.
                playerData.MoveStockItem(in_result.m_itemInfoId, -in_result.m_num, false);
            }

            show();

            refreshList(true);
        }
        else
        {
            OnSelectCountSendingOnCancel();
        }
    }

    // キャンセル.
    private void OnSelectCountSendingOnCancel()
    {
        show();
    }

    //----------------------

    private HUDIdTab.eType[] getTabArray(HUDIdItemInStorage.eStorageId in_storageId)
    {
        return HUDManager.GetInstance().getGameParameterCache().getTabAryByMenuType(HUDManager.eHUD.storageList, (int)in_storageId);
    }

    //----------------------
}
