/*
 * Bag screen that handles each chosen item by its tab type. Seeds, bait and fertilizer are
 * equipped into the save data's equipment; materials, fish, fences and non-edible crops are held;
 * tools are used; edible crops or food open a hold-or-use dialog. Callers may pass predicates
 * through setup to refuse equipping, holding or using, and a missing predicate allows the action.
 * Holding or using closes the bag and tells GameTask which action to run, while eating from the
 * dialog keeps the bag open, shows a notice, and rebuilds the list when it closes.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class HUDWndBagList : HUDWndValueBase, HUDCtrlScrollList.IScrollListHandler
{
    /// <summary>
    /// Each predicate takes an item info id and returns whether that action is allowed.
    /// isAbleToUse, isAbleToHold and isAbleToEquip are what call them.
    /// </summary>
    public delegate bool DIEnableUseItem(int in_itemInfoId);
    public delegate bool DIEnableHoldItem(int in_itemInfoId);
    public delegate bool DIEnableEquipItem(int in_itemInfoId);

    public class DIParams
    {
        public DIEnableUseItem m_enableUseItem;
        public DIEnableHoldItem m_enableHoldItem;
        public DIEnableEquipItem m_enableEquipItem;

        public static DIParams create()
        {
            return create(null, null, null);
        }

        public static DIParams create(DIEnableUseItem in_enableUseItem, DIEnableHoldItem in_enableHoldItem, DIEnableEquipItem in_enableEquipItem)
        {
            return new DIParams()
            {
                m_enableUseItem = in_enableUseItem,
                m_enableHoldItem = in_enableHoldItem,
                m_enableEquipItem = in_enableEquipItem,
            };
        }
    }

    [SerializeField]
    [Tooltip("タブグループ")]
    private HUDCtrlTabGroup m_tabGroup = null;

    private bool m_hide;
    private DIParams m_diParams;
    /// <summary>
    /// Item picked when the hold-or-use dialog opened. The dialog's finish callback receives only a
    /// result, so the id is kept here for closeToHave or useAndDispMsg.
    /// </summary>
    private int m_dlgHaveUseTargetItemId;

    /// <summary>
    /// Stores the predicates and fills the tabs from the cached tab list for the bag menu type.
    /// m_tabGroup is used here without a null check.
    /// </summary>
    public void setup(DIParams in_diParams)
    {
        m_hide = false;
        
        m_diParams = in_diParams;

        m_tabGroup.setup(getTabArray());
    }

    private HUDIdTab.eType[] getTabArray()
    {
        return HUDManager.GetInstance().getGameParameterCache().getTabAryByMenuType(HUDManager.eHUD.bagList);
    }

    protected override void StartImpl()
    {
        base.StartImpl();

        if(null != m_tabGroup)
        {
            m_tabGroup.enableInfoTrigger();
        }
    }

    protected override void UpdateImpl()
    {
        base.UpdateImpl();

        // Whenever a script becomes active while the bag is open, the bag closes itself with a
        // cancel result. The isClosing check keeps this from firing again while the close is under
        // way.
        if(HUDManager.isScriptActive() && false == isClosing())
        {
            closeHUD(true, HUDRsltWnd.createCancel());
        }
    }

    public void OnCancelButton()
    {
        HUDManager.PlaySECancel();
        closeHUD(false, HUDRsltWnd.createCancel());
    }

    /// <summary>
    /// Static, so it can equip without a bag instance. The last equipment id is recorded for every
    /// item, but m_Select and a slot are written only for seed, bait or fertilizer. Other tab types
    /// leave the equipment data untouched.
    /// </summary>
    public static void selectBagItem(int in_itemInfoId)
    {
        EquipData equipdata = SaveDataManager.GetInstance().GetSaveData().m_equipData;
        HUDWndSelectSeed.setLastEquipmentItemInfoId(in_itemInfoId);
        switch(HUDIdTab.getTypeByClassificationType(g_db.ItemInfo[in_itemInfoId].classification_type))
        {
        case HUDIdTab.eType.seed:
            equipdata.m_Select = in_itemInfoId;
            equipdata.m_seed = in_itemInfoId;
            break;
        case HUDIdTab.eType.bait:
            equipdata.m_Select = in_itemInfoId;
            equipdata.m_feed = in_itemInfoId;
            break;
        case HUDIdTab.eType.fertilizer:
            equipdata.m_Select = in_itemInfoId;
            equipdata.m_compost = in_itemInfoId;
            break;
        };
    }
    
    /// <summary>
    /// Only items whose ItemInfo result is non-zero act as food. result indexes FoodItem, max life
    /// rises by add_max_hp and life recovers by add_hp, UseItem is called with a count of 1, and a
    /// notice opens with in_fin as its finish callback. For result 0 nothing changes and in_fin is
    /// never called.
    /// </summary>
    public static void useBagItem(int in_itemInfoId, HUDWndBase.FinishDelegate in_fin = null)
    {
        DBaccessor.ITEMINFO item = g_db.ItemInfo[in_itemInfoId];
        if(item.result != 0)
        {
            DBaccessor.FOODITEM foodItem = g_db.FoodItem[item.result];
            StatusData stat = SaveDataManager.GetInstance().GetSaveData().m_statusData;
            stat.AddMaxLife(foodItem.add_max_hp);
            stat.RecoveryLife(foodItem.add_hp);
            SystemParamManager.GetInstance().UseItem(in_itemInfoId, 1);
            HUDManager.PlaySEUse();
            // The item's name is set on UITalkWindow before MessageFix runs on the eating message.
            UITalkWindow.itemname = MessageData.GetLocal(item.name_msgId);
            string str = UITalkWindow.GetInstance().MessageFix( MessageData.GetLocal("OtherSystem_BAG_EATING") );
            HUDWndDlgNotice hud = (HUDWndDlgNotice)HUDManager.GetInstance().openHUD(HUDManager.eHUD.dlgNotice, HUDManager.eTargetSurface.HUD, in_fin);
            hud.setMessage(str);
        }
    }

    private void openDlgHaveUse(int in_itemId)
    {
        m_dlgHaveUseTargetItemId = in_itemId;

        HUDManager.PlaySEOpen();
        HUDManager.GetInstance().openHUD(HUDManager.eHUD.dlgHaveUse, HUDManager.eTargetSurface.HUD, OnDlgHaveUseFinish);
        // Input stays stopped until OnDlgHaveUseFinish resumes it or closes the bag.
        stopInput();
    }

    /// <summary>
    /// Item id 0 clears the hold: both equipment fields become 0 and GameTask is told there is no
    /// action. closeHUD still runs when no GameTask instance exists.
    /// </summary>
    private void closeToHave(int in_itemId)
    {
        // 持つ
        {
            EquipData equipdata = SaveDataManager.GetInstance().GetSaveData().m_equipData;
            equipdata.m_Select = in_itemId;
            equipdata.m_present = in_itemId;
            
            GameTask gametask = GameTask.GetInstance();
            if(null != gametask)
            {
                if(0 != in_itemId)
                {
                    HUDWndSelectSeed.setLastEquipmentItemInfoId(in_itemId);
                    gametask.CloseInventory(GameDefs.Action.hold, in_itemId);
                }
                else
                {
                    gametask.CloseInventory(GameDefs.Action.none, 0);
                }
            }
        }

        closeHUD(false, HUDRsltWndBagList.createHave(in_itemId));
    }

    private void useAndDispMsg(int in_itemId)
    {
        stopInput();

        useBagItem(in_itemId, OnDlgNoticeUse);   // アニメーション開始
    }

    private void closeToUse(int in_itemId)
    {
        // The food effect applies at once with no callback, so the bag can close straight after.
        // GameTask still gets the eat action for any non-zero id, even when result is 0 and
        // useBagItem did nothing.
        useBagItem(in_itemId);   // アニメーションを待たずに効果を適用

        GameTask gametask = GameTask.GetInstance();
        if(null != gametask)
        {
            if(0 != in_itemId)
            {
                gametask.CloseInventory(GameDefs.Action.eat, in_itemId);
            }
        }

        closeHUD(false, HUDRsltWndBagList.createUse(in_itemId));
    }

    private void OnDlgHaveUseFinish(HUDRsltWnd in_result)
    {
        switch(in_result.m_finishStatus)
        {
        case HUDRsltWnd.eFinishStatus.cancel:
            resumeInput();
            break;
        case HUDRsltWnd.eFinishStatus.decide:
            HUDRsltWndDlgHaveUse result = (HUDRsltWndDlgHaveUse)in_result;
            switch(result.m_haveUse)
            {
            case HUDRsltWndDlgHaveUse.eHaveUse.have:
                if(isAbleToHold(m_dlgHaveUseTargetItemId))
                {
                    closeToHave(m_dlgHaveUseTargetItemId);
                }
                else
                {
                    HUDManager.PlaySEAlert();
                    resumeInput();
                }
                break;
            case HUDRsltWndDlgHaveUse.eHaveUse.use:
                if(isAbleToUse(m_dlgHaveUseTargetItemId))
                {
                    useAndDispMsg(m_dlgHaveUseTargetItemId);
                }
                else
                {
                    HUDManager.PlaySEAlert();
                    resumeInput();
                }
                break;
            // Any other choice closes the bag as cancelled.
            default:
                closeHUD(false, HUDRsltWnd.createCancel());
                break;
            };
            break;
        };
    }

    private void OnDlgNoticeUse(HUDRsltWnd in_result)
    {
        resumeInput();
        // The list is rebuilt because the item was just used from inside the open bag.
        m_tabGroup.refreshList(true);
    }

    private void hide()
    {
        if(false == m_hide)
        {
            if(setAnimatorTrigger("execHide"))
            {
                stopInput();
                m_hide = true;
            }
        }
    }

    private void show()
    {
        if(true == m_hide)
        {
            if(setAnimatorTrigger("execShow"))
            {
                m_hide = false;
                resumeInput();
            }
        }
    }

    public void OnDecide(HUDId in_id)
    {
        // Decisions are ignored while closing, while a script runs, and for ids that are not
        // items. Each branch either acts and closes, opens the hold-or-use dialog, or plays the
        // alert sound when the action is refused.
        if(isClosing())
        {
            return;
        }
        if(HUDManager.isScriptActive())
        {
            return;
        }

        HUDIdItem id_item = in_id as HUDIdItem;
        if(true == object.ReferenceEquals(id_item, null))
        {
            return;
        }

        switch(HUDIdTab.getTypeByClassificationType(id_item.getItemClassificationType()))
        {
        case HUDIdTab.eType.seed:
        case HUDIdTab.eType.bait:
        case HUDIdTab.eType.fertilizer:
            if(isAbleToEquip(id_item.m_itemInfoId))
            {
                selectBagItem(id_item.m_itemInfoId);
                closeHUD(false, HUDRsltWndBagList.createSelect(id_item.m_itemInfoId));
                HUDManager.PlaySEDecide();
            }
            else
            {
                HUDManager.PlaySEAlert();
            }
            break;
        case HUDIdTab.eType.material:
            if(isAbleToHold(id_item.m_itemInfoId))
            {
                closeToHave(id_item.m_itemInfoId);
            }
            else
            {
                HUDManager.PlaySEAlert();
            }
            break;
        case HUDIdTab.eType.crop:
        case HUDIdTab.eType.food:
            // A result of 0 means the item has no food entry, so it can only be held. Otherwise
            // the player chooses in the hold-or-use dialog.
            if(0 == g_db.ItemInfo[id_item.m_itemInfoId].result)
            {
                if(isAbleToHold(id_item.m_itemInfoId))
                {
                    closeToHave(id_item.m_itemInfoId);
                }
                else
                {
                    HUDManager.PlaySEAlert();
                }
            }
            else
            {
                openDlgHaveUse(id_item.m_itemInfoId);
            }
            break;
        case HUDIdTab.eType.fish:
            if(isAbleToHold(id_item.m_itemInfoId))
            {
                closeToHave(id_item.m_itemInfoId);
            }
            else
            {
                HUDManager.PlaySEAlert();
            }
            break;
        case HUDIdTab.eType.building:
            // Among buildings only fences can be held. Anything else plays the alert before the
            // hold predicate is asked.
            if(PlayerHoldController.IsFence(id_item.m_itemInfoId))
            {
                if(isAbleToHold(id_item.m_itemInfoId))
                {
                    closeToHave(id_item.m_itemInfoId);
                }
                else
                {
                    HUDManager.PlaySEAlert();
                }
            }
            else
            {
                HUDManager.PlaySEAlert();
            }
            break;
        case HUDIdTab.eType.tool:
            if(isAbleToUse(id_item.m_itemInfoId))
            {
                HUDManager.PlaySEDecide();
                closeToUse(id_item.m_itemInfoId);
            }
            else
            {
                HUDManager.PlaySEAlert();
            }
            break;
        };
    }

    public void OnInfo(HUDId in_id)
    {
        if(isClosing())
        {
            return;
        }
        if(HUDManager.isScriptActive())
        {
            return;
        }

        HUDIdItem id_item = in_id as HUDIdItem;
        if(false == object.ReferenceEquals(id_item, null))
        {
            // Input stays stopped until the item info dialog finishes and OnInfoViewFinished
            // resumes it.
            HUDManager.PlaySEDecide();
            stopInput();
            HUDManager hudManager = HUDManager.GetInstance();
            hudManager.dlgItemInfoActive(id_item, OnInfoViewFinished);
            hudManager.dlgItemInfoCentering();
            hudManager.dlgItemInfoCorpView();
        }
    }

    private void OnInfoViewFinished(HUDRsltWnd in_result)
    {
        resumeInput();
    }

    /// <summary>
    /// Allows the action by default: a null DIParams or a null delegate lets it through. The same
    /// rule holds in isAbleToUse and isAbleToEquip.
    /// </summary>
    private bool isAbleToHold(int in_itemInfoId)
    {
        if(true == object.ReferenceEquals(m_diParams, null))
        {
            return true;
        }
        if(true == object.ReferenceEquals(m_diParams.m_enableHoldItem, null))
        {
            return true;
        }
        return m_diParams.m_enableHoldItem(in_itemInfoId);
    }

    private bool isAbleToUse(int in_itemInfoId)
    {
        if(true == object.ReferenceEquals(m_diParams, null))
        {
            return true;
        }
        if(true == object.ReferenceEquals(m_diParams.m_enableUseItem, null))
        {
            return true;
        }
        return m_diParams.m_enableUseItem(in_itemInfoId);
    }

    private bool isAbleToEquip(int in_itemInfoId)
    {
        if(true == object.ReferenceEquals(m_diParams, null))
        {
            return true;
        }
        if(true == object.ReferenceEquals(m_diParams.m_enableEquipItem, null))
        {
            return true;
        }
        return m_diParams.m_enableEquipItem(in_itemInfoId);
    }

    protected override bool enableReceiveInputImpl()
    {
        return true;
    }

    protected override bool receiveInputImpl(HUDInputSwitcher.UseResponse response, HUDInputSwitcher.InputState in_state)
    {
        // The bag menu button acts as cancel while the bag is open. It is marked used so nothing
        // else reacts to the same press.
        if(in_state.getButtonState(InputController.ButtonType.BagMenu).m_trigger)
        {
            response.useButton(InputController.ButtonType.BagMenu);
            clickButton(m_shortcutButtonCancel);
            return true;
        }

        if(null != m_tabGroup)
        {
            return m_tabGroup.receiveInput(response, in_state);
        }

        return false;
    }
}
