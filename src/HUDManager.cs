using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Opens the HUD windows from their views (Resources/HUD/&lt;eHUD name&gt;), keeps them in opening
/// order, routes the buttons to them each frame and owns the focus (the EventSystem selection)
/// and the input occupation (a window that takes the input from the windows below it).
/// </summary>
public class HUDManager : MonoBehaviour
{
    public enum eHUD
    {
        title,
        mainMenuShortcut,
        status,
        mainMenu,
        bagList,
        dlgItemInfo,
        dlgHaveUse,
        dlgNotice,
        loadSave,
        dlgSaveLoadSelect,
        miniMap,
        credit,
        dlgWinL,
        livestockViewList,
        animalInfo,
        assetsSheet,
        pictureBookList,
        npcViewList,
        questList,
        option,
        // Shop, storage, crafting, field overlays and dialogs
        shipList,
        storageList,
        money,
        dlgItemSelectShop,
        dlgItemSelectStorage,
        dlgItemConfirmShop,
        foodSelectList,
        recipeList,
        dlgTradeItem,
        dlgBuildingInfoMaterial,
        dlgCraftMaterialSelect,
        selectSeed,
        targetInfo,
        strobeMessage,
        infoPicture,
        progress,
        selectNow,
        bagShortcut,
        fishSlider,
        fishingPoint,
        loadingSlider,
        waiting,
        tipsWin,
        dlgChoiceABorCancel,
        dlgNormalScrollList,
        dlgMiniScrollList,
        dlgQuestOrder,
        questCompleted,
        dlgSettingName,
        dlgSettingGender,
        raceSign,
        retireButton,
    };

    public enum eTargetSurface
    {
        HUD,
    };

    private static HUDManager s_instance;

    private List<HUDWndBase> m_windows = new List<HUDWndBase>();
    private Dictionary<HUDWndBase, GameObject> m_focusAtOpen = new Dictionary<HUDWndBase, GameObject>();
    private HUDInputSwitcher m_inputSwitcher = new HUDInputSwitcher();
    private HashSet<HUDWndBase> m_noCursorWindows = new HashSet<HUDWndBase>();
    private List<HUDWndBase> m_occupyWindows = new List<HUDWndBase>();
    private HUDGameParameterCache m_gameParameterCache = new HUDGameParameterCache();
    private EventSystem m_eventSystem;
    private Camera m_camera;
    private Canvas m_canvas;
    private bool m_selectNowShow = true;

    // The field HUD windows, and the last window of each kind that is addressed after opening.
    private HUDWndMainMenuShortcut m_mainMenuShortcut;
    private HUDWndStatus m_status;
    private HUDWndDlgWinL m_dlgWinL;
    private HUDWndDlgItemInfo m_dlgItemInfo;
    private HUDWndAnimalInfo m_animalInfo;

    public static HUDManager GetInstance()
    {
        if (s_instance == null)
        {
            new GameObject("HUDManager").AddComponent<HUDManager>();
        }
        return s_instance;
    }

    private void Awake()
    {
        s_instance = this;
        gameObject.AddComponent<RectTransform>();
        m_camera = gameObject.AddComponent<Camera>();
        m_canvas = gameObject.AddComponent<Canvas>();
        GameObject eventSystem = new GameObject("EventSystem");
        eventSystem.transform.SetParent(transform, false);
        m_eventSystem = eventSystem.AddComponent<EventSystem>();
        eventSystem.AddComponent<HUDCtrlStandaloneInputModule>();
    }

    private void Update()
    {
        m_windows.RemoveAll(window => window == null);
        HUDInputSwitcher.UseResponse response = m_inputSwitcher.dispatch(m_windows);

        // An unused cancel presses the cancel button of the top window that takes input and shows
        // one that can be pressed (a money or progress panel on top has none, an embedded item
        // info panel hides its own).
        if (!response.isUsed(InputController.ButtonType.Cancel)
            && InputController.GetInstance().getButtonState(InputController.ButtonType.Cancel).m_trigger)
        {
            for (int i = m_windows.Count - 1; i >= 0; i--)
            {
                if (m_windows[i].isInputActive() && m_windows[i].clickButton(m_windows[i].getShortcutButtonCancel()))
                {
                    break;
                }
            }
        }
    }

    //----------

    /// <summary>
    /// Creates the window of in_hud from its view; in_cb gets its result when it closes.
    /// </summary>
    public HUDWndBase openHUD(eHUD in_hud, eTargetSurface in_surface, HUDWndBase.FinishDelegate in_cb = null)
    {
        GameObject focusAtOpen = GetFocusedControl();
        GameObject prefab = Resources.Load<GameObject>("HUD/" + in_hud);
        GameObject go = Instantiate(prefab, transform, false);
        HUDWndBase window = go.GetComponent<HUDWndBase>();
        window.setFinishDelegate(in_cb);
        m_windows.Add(window);
        m_focusAtOpen[window] = focusAtOpen;
        return window;
    }

    /// <summary>
    /// Called by a window when its close starts: it leaves the input order and the occupation,
    /// and its focus goes back to the control that had it when the window opened, when that one
    /// can take it (a window that stopped its input gives the focus back itself on resumeInput).
    /// </summary>
    public void onWindowClosing(HUDWndBase in_window)
    {
        m_windows.Remove(in_window);
        m_noCursorWindows.Remove(in_window);
        m_occupyWindows.Remove(in_window);
        GameObject focusAtOpen;
        m_focusAtOpen.TryGetValue(in_window, out focusAtOpen);
        m_focusAtOpen.Remove(in_window);
        GameObject focused = GetFocusedControl();
        if (focused != null && isChildGameObject(in_window.gameObject, focused))
        {
            Selectable selectable = focusAtOpen != null ? focusAtOpen.GetComponent<Selectable>() : null;
            bool canTake = selectable != null && selectable.IsInteractable() && focusAtOpen.activeInHierarchy;
            SetFocusControl(canTake ? focusAtOpen : null);
        }
    }

    //----------

    public GameObject GetFocusedControl()
    {
        return m_eventSystem.currentSelectedGameObject;
    }

    public void SetFocusControl(GameObject in_target)
    {
        m_eventSystem.SetSelectedGameObject(in_target);
    }

    /// <summary>
    /// The focused object when it belongs to the same window as in_object, else null.
    /// </summary>
    public GameObject GetFocusedControlInBelongedWndBase(GameObject in_object)
    {
        GameObject focused = GetFocusedControl();
        HUDWndBase window = in_object.GetComponentInParent<HUDWndBase>();
        if (focused == null || window == null || !isChildGameObject(window.gameObject, focused))
        {
            return null;
        }
        return focused;
    }

    /// <summary>
    /// True when in_child is in_parent or below it.
    /// </summary>
    public static bool isChildGameObject(GameObject in_parent, GameObject in_child)
    {
        for (Transform t = in_child.transform; t != null; t = t.parent)
        {
            if (t.gameObject == in_parent)
            {
                return true;
            }
        }
        return false;
    }

    public Camera getCamera()
    {
        return m_camera;
    }

    public Canvas getCanvas()
    {
        return m_canvas;
    }

    public float getTickTime()
    {
        return Time.time;
    }

    public HUDGameParameterCache getGameParameterCache()
    {
        return m_gameParameterCache;
    }

    /// <summary>
    /// The window draws its own focus highlight, so the HUD draws no cursor over it.
    /// </summary>
    public void inputFocusDisableDrawingCursor(HUDWndValueBase in_window)
    {
        m_noCursorWindows.Add(in_window);
    }

    //----------

    /// <summary>
    /// A window takes (or gives back) the input: while any window holds it, the field shortcuts
    /// stay closed.
    /// </summary>
    public void inputFocusSetOccupy(HUDWndValueBase in_window, bool in_occupy)
    {
        m_occupyWindows.Remove(in_window);
        if (in_occupy)
        {
            m_occupyWindows.Add(in_window);
        }
    }

    public bool isOccupyInput()
    {
        return m_occupyWindows.Count > 0;
    }

    /// <summary>
    /// True when in_window is the last window that took the input.
    /// </summary>
    public bool inputFocusIsTopLevelOccupy(HUDWndBase in_window)
    {
        return m_occupyWindows.Count > 0 && m_occupyWindows[m_occupyWindows.Count - 1] == in_window;
    }

    /// <summary>
    /// True when a window other than in_window holds the input.
    /// </summary>
    public bool inputFocusHasOccupyTarget(HUDWndBase in_window)
    {
        return m_occupyWindows.Exists(window => window != in_window);
    }

    /// <summary>
    /// True when the window takes input now: it is not stopped and no other window holds the input.
    /// </summary>
    public static bool isInputable(HUDWndBase in_window)
    {
        HUDManager hudm = GetInstance();
        return in_window.isInputActive() && (!hudm.isOccupyInput() || hudm.inputFocusIsTopLevelOccupy(in_window));
    }

    /// <summary>
    /// True while an event script runs.
    /// </summary>
    public static bool isScriptActive()
    {
        return GameScriptManager.GetInstance().IsActive();
    }

    /// <summary>
    /// The field shortcuts work while the field takes the input.
    /// </summary>
    public static bool isAbleToUseFieldShortcut()
    {
        return InputController.GetInstance().IsCheckLevel(InputController.Level.Field);
    }

    //---------- the windows, opened as their callers ask

    /// <summary>
    /// Opens the one window of in_hud into io_window when in_show and none is open, or closes
    /// the open one when not in_show.
    /// </summary>
    private void showHUD<T>(ref T io_window, eHUD in_hud, bool in_show, bool in_immediate, HUDWndBase.FinishDelegate in_cb = null) where T : HUDWndBase
    {
        if (in_show && io_window == null)
        {
            io_window = (T)openHUD(in_hud, eTargetSurface.HUD, in_cb);
        }
        else if (!in_show && io_window != null)
        {
            io_window.closeHUD(in_immediate, HUDRsltWnd.createShutdown());
            io_window = null;
        }
    }

    public void mainMenuShortcutActive(HUDWndMainMenuShortcut.DIParams in_diParams, HUDWndBase.FinishDelegate in_cb)
    {
        showHUD(ref m_mainMenuShortcut, eHUD.mainMenuShortcut, true, false, in_cb);
        m_mainMenuShortcut.setup(in_diParams);
    }

    public void mainMenuShortcutInactive(bool in_immediate)
    {
        showHUD(ref m_mainMenuShortcut, eHUD.mainMenuShortcut, false, in_immediate);
    }

    public void statusActive(bool in_show, bool in_immediate)
    {
        showHUD(ref m_status, eHUD.status, in_show, in_immediate);
    }

    public void mainMenuActive(HUDWndMainMenu.DIParams in_diParams, HUDWndBase.FinishDelegate in_cb)
    {
        HUDWndMainMenu menu = (HUDWndMainMenu)openHUD(eHUD.mainMenu, eTargetSurface.HUD, in_cb);
        // The menu holds the input until it closes, so the field shortcuts wait.
        inputFocusSetOccupy(menu, true);
        menu.setup(in_diParams);
    }

    public void bagListActive(HUDWndBagList.DIParams in_diParams, HUDWndBase.FinishDelegate in_cb)
    {
        ((HUDWndBagList)openHUD(eHUD.bagList, eTargetSurface.HUD, in_cb)).setup(in_diParams);
    }

    public void dlgItemInfoActive(HUDIdItem in_id, HUDWndBase.FinishDelegate in_cb)
    {
        m_dlgItemInfo = (HUDWndDlgItemInfo)openHUD(eHUD.dlgItemInfo, eTargetSurface.HUD, in_cb);
        m_dlgItemInfo.setup(in_id);
    }

    public void dlgItemInfoActive(int in_itemInfoId, HUDWndBase.FinishDelegate in_cb)
    {
        dlgItemInfoActive(HUDIdItem.create(in_itemInfoId), in_cb);
    }

    public void dlgItemInfoCentering()
    {
        m_dlgItemInfo.centering();
    }

    public void dlgItemInfoCorpView()
    {
        m_dlgItemInfo.corpView();
    }

    public void dlgItemInfoInactive()
    {
        if (m_dlgItemInfo != null)
        {
            m_dlgItemInfo.closeHUD(true, HUDRsltWnd.createShutdown());
        }
    }

    public void animalInfoActive(HUDIdCharaLivestock in_id, HUDWndBase.FinishDelegate in_cb)
    {
        m_animalInfo = (HUDWndAnimalInfo)openHUD(eHUD.animalInfo, eTargetSurface.HUD, in_cb);
        m_animalInfo.setup(in_id);
    }

    public void animalInfoCentering()
    {
        m_animalInfo.centering();
    }

    public void animalInfoCorpView()
    {
        m_animalInfo.corpView();
    }

    public void animalInfoInactive()
    {
        if (m_animalInfo != null)
        {
            m_animalInfo.closeHUD(true, HUDRsltWnd.createShutdown());
        }
    }

    public void loadSaveActive(HUDWndLoadSave.DIEnableSaveDelegate in_enableSave, HUDWndBase.FinishDelegate in_cb)
    {
        ((HUDWndLoadSave)openHUD(eHUD.loadSave, eTargetSurface.HUD, in_cb)).setup(in_enableSave);
    }

    public void dlgSaveLoadSelectActive(bool in_isSave, HUDWndBase.FinishDelegate in_cb)
    {
        ((HUDWndDlgSaveLoadSelect)openHUD(eHUD.dlgSaveLoadSelect, eTargetSurface.HUD, in_cb)).setup(in_isSave);
    }

    public void miniMapActive(HUDWndMiniMap.eArea in_area, HUDWndMiniMap.DIParams in_diParams, HUDWndBase.FinishDelegate in_cb)
    {
        ((HUDWndMiniMap)openHUD(eHUD.miniMap, eTargetSurface.HUD, in_cb)).setup(in_area, in_diParams);
    }

    public void creditActive(HUDWndBase.FinishDelegate in_cb, HUDWndCredit.CloseDelegate in_closeDelegate)
    {
        ((HUDWndCredit)openHUD(eHUD.credit, eTargetSurface.HUD, in_cb)).setCloseDelegate(in_closeDelegate);
    }

    public void dlgWinLActive(HUDWndDlgWinL.eMode in_mode, string[] in_msgIdAry, HUDWndBase.FinishDelegate in_cb)
    {
        m_dlgWinL = (HUDWndDlgWinL)openHUD(eHUD.dlgWinL, eTargetSurface.HUD, in_cb);
        m_dlgWinL.setup(in_mode, in_msgIdAry, false);
    }

    public void dlgWinLActiveWithCancelButton(HUDWndDlgWinL.eMode in_mode, string[] in_msgIdAry, HUDWndBase.FinishDelegate in_cb)
    {
        m_dlgWinL = (HUDWndDlgWinL)openHUD(eHUD.dlgWinL, eTargetSurface.HUD, in_cb);
        m_dlgWinL.setup(in_mode, in_msgIdAry, true);
    }

    public void dlgWinLSetIgnoreInputTime(float in_time)
    {
        m_dlgWinL.setIgnoreInputTime(in_time);
    }

    public void livestockViewListActive(HUDWndLivestockViewList.eMode in_mode, HUDWndBase.FinishDelegate in_cb)
    {
        ((HUDWndLivestockViewList)openHUD(eHUD.livestockViewList, eTargetSurface.HUD, in_cb)).setup(in_mode);
    }

    public void assetsSheetListActive(HUDWndBase.FinishDelegate in_cb)
    {
        openHUD(eHUD.assetsSheet, eTargetSurface.HUD, in_cb);
    }

    public void pictureBookListActive(HUDWndBase.FinishDelegate in_cb)
    {
        openHUD(eHUD.pictureBookList, eTargetSurface.HUD, in_cb);
    }

    public void npcViewListActive(HUDWndBase.FinishDelegate in_cb)
    {
        openHUD(eHUD.npcViewList, eTargetSurface.HUD, in_cb);
    }

    public void questListActive(HUDWndBase.FinishDelegate in_cb)
    {
        openHUD(eHUD.questList, eTargetSurface.HUD, in_cb);
    }

    public void optionActive(HUDWndBase.FinishDelegate in_cb)
    {
        openHUD(eHUD.option, eTargetSurface.HUD, in_cb);
    }

    /// <summary>
    /// Shows (or hides) the mark of the item in use while a chooser replaces it.
    /// </summary>
    public void selectNowShow(bool in_show)
    {
        m_selectNowShow = in_show;
    }

    public static string replaceCRToSpace(string in_text)
    {
        return in_text.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
    }

    //----------

    private static void playSE(string in_name)
    {
        Debug.Log("[sound] " + in_name);
    }

    public static void PlaySEDecide() { playSE("SE_DECIDE"); }
    public static void PlaySECancel() { playSE("SE_CANCEL"); }
    public static void PlaySEAlert() { playSE("SE_ALERT"); }
    public static void PlaySESelect() { playSE("SE_SELECT"); }
    public static void PlaySEOpen() { playSE("SE_OPEN"); }
    public static void PlaySEClose() { playSE("SE_CLOSE"); }
    public static void PlaySEUse() { playSE("SE_USE"); }

    // Shop, storage, crafting, field overlays and dialogs

    /// <summary>Seconds a strobe message stays while the HUD is free (not while occupied).</summary>
    private const float STROBE_MESSAGE_TIME = 2.0f;

    private HUDWndMoney m_money;
    private HUDWndDlgItemConfirmShop m_dlgItemConfirmShop;
    private HUDWndProgress m_progress;
    private HUDWndBagShortcut m_bagShortcut;
    private HUDWndFishingPoint m_fishingPoint;
    private HUDWndRaceSign m_raceSign;
    private bool m_strobeMessagePend;
    private List<System.Action<HUDWndStrobeMessage>> m_strobeMessagePending = new List<System.Action<HUDWndStrobeMessage>>();

    public void storageListActive(HUDIdItemInStorage.eStorageId in_storageId, bool in_readOnly, HUDWndBase.FinishDelegate in_cb)
    {
        ((HUDWndStorageList)openHUD(eHUD.storageList, eTargetSurface.HUD, in_cb)).setup(in_storageId, in_readOnly);
    }

    public void dlgItemSelectStorageActive(int in_itemInfoId, int in_initNum, HUDWndBase.FinishDelegate in_cb)
    {
        ((HUDWndDlgItemSelectStorage)openHUD(eHUD.dlgItemSelectStorage, eTargetSurface.HUD, in_cb)).setup(in_itemInfoId, in_initNum);
    }

    public void dlgItemSelectShopActive(int in_init, int in_min, int in_max, int in_step, int in_unitPrice, bool in_useConvertMoney, bool in_showRightMoney, HUDWndBase.FinishDelegate in_cb)
    {
        ((HUDWndDlgItemSelectShop)openHUD(eHUD.dlgItemSelectShop, eTargetSurface.HUD, in_cb)).setup(in_init, in_min, in_max, in_step, in_unitPrice, in_useConvertMoney, in_showRightMoney);
    }

    public void dlgItemConfirmShopActive(string in_title, int in_price, bool in_selectable, HUDWndBase.FinishDelegate in_cb)
    {
        m_dlgItemConfirmShop = (HUDWndDlgItemConfirmShop)openHUD(eHUD.dlgItemConfirmShop, eTargetSurface.HUD, in_cb);
        m_dlgItemConfirmShop.setup(in_title, in_price, in_selectable);
    }

    public void dlgItemConfirmShopRighting()
    {
        m_dlgItemConfirmShop.rightAdjust();
    }

    /// <summary>
    /// Shows (or closes) the money window of the shop.
    /// </summary>
    public void moneyActive(bool in_show)
    {
        bool open = in_show && m_money == null;
        showHUD(ref m_money, eHUD.money, in_show, true);
        if (open)
        {
            m_money.setup(true);
        }
    }

    public void moneySetDirty()
    {
        if (m_money != null)
        {
            m_money.updateItem();
        }
    }

    public void recipeListActive(HUDIdRecipeTradeItem.eRecipeTradeItemType in_type, HUDWndBase.FinishDelegate in_cb)
    {
        ((HUDWndRecipeList)openHUD(eHUD.recipeList, eTargetSurface.HUD, in_cb)).setup(in_type);
    }

    public void craftBuildingActive(int in_recipe, HUDWndBase.FinishDelegate in_cb)
    {
        ((HUDWndDlgBuildingInfoMaterial)openHUD(eHUD.dlgBuildingInfoMaterial, eTargetSurface.HUD, in_cb)).setup(in_recipe);
    }

    public void craftMaterialSelectActive(HUDIdRecipeMaterialSet in_materialSet, HUDWndBase.FinishDelegate in_cb)
    {
        ((HUDWndDlgCraftMaterialSelect)openHUD(eHUD.dlgCraftMaterialSelect, eTargetSurface.HUD, in_cb)).setup(in_materialSet);
    }

    public void progressActive(bool in_show, bool in_immediate)
    {
        showHUD(ref m_progress, eHUD.progress, in_show, in_immediate);
    }

    public bool isSelectNowShow()
    {
        return m_selectNowShow;
    }

    public void bagShortcutActive(HUDWndBagShortcut.DIParams in_diParams, HUDWndBase.FinishDelegate in_cb)
    {
        showHUD(ref m_bagShortcut, eHUD.bagShortcut, true, false, in_cb);
        m_bagShortcut.setup(in_diParams);
    }

    public void bagShortcutInactive(bool in_immediate)
    {
        showHUD(ref m_bagShortcut, eHUD.bagShortcut, false, in_immediate);
    }

    public void fishingPointActive(bool in_show, int in_point)
    {
        showHUD(ref m_fishingPoint, eHUD.fishingPoint, in_show, true);
        if (m_fishingPoint != null)
        {
            m_fishingPoint.setFishingPoint(in_point);
        }
    }

    public void dlgNormalScrollListActive(string in_title, HUDCtrlScrollList.eListType in_type, int in_subId, HUDWndBase.FinishDelegate in_cb)
    {
        ((HUDWndDlgNormalScrollList)openHUD(eHUD.dlgNormalScrollList, eTargetSurface.HUD, in_cb)).setup(in_title, in_type, in_subId);
    }

    public void dlgMiniScrollListActive(string in_title, HUDCtrlScrollList.eListType in_type, int in_subId, HUDWndBase.FinishDelegate in_cb)
    {
        ((HUDWndDlgNormalScrollList)openHUD(eHUD.dlgMiniScrollList, eTargetSurface.HUD, in_cb)).setup(in_title, in_type, in_subId);
    }

    public void dlgQuestOrderActive(int in_questId, HUDWndBase.FinishDelegate in_cb)
    {
        ((HUDWndDlgQuestOrder)openHUD(eHUD.dlgQuestOrder, eTargetSurface.HUD, in_cb)).setup(in_questId);
    }

    public void questCompletedActive(int in_questId, int in_rewardItemId, HUDWndBase.FinishDelegate in_cb)
    {
        ((HUDWndQuestCompleted)openHUD(eHUD.questCompleted, eTargetSurface.HUD, in_cb)).setup(in_questId, in_rewardItemId);
    }

    public void dlgSettingNameActive(HUDWndDlgSettingName.eTarget in_target, string in_name, HUDWndBase.FinishDelegate in_cb)
    {
        ((HUDWndDlgSettingName)openHUD(eHUD.dlgSettingName, eTargetSurface.HUD, in_cb)).setup(in_target, in_name);
    }

    public void raceSignActive(HUDWndBase.FinishDelegate in_cb)
    {
        m_raceSign = (HUDWndRaceSign)openHUD(eHUD.raceSign, eTargetSurface.HUD, in_cb);
    }

    public void raceSignPlayAnimation(HUDWndRaceSign.eAnimation in_animation)
    {
        m_raceSign.playAnimation(in_animation);
    }

    public void retireButtonActive(System.Action in_onPressed, HUDWndBase.FinishDelegate in_cb)
    {
        ((HUDWndRetireButton)openHUD(eHUD.retireButton, eTargetSurface.HUD, in_cb)).setup(in_onPressed);
    }

    /// <summary>
    /// Shows a strobe message set up by in_setup; while a script holds them back, it waits.
    /// </summary>
    public void strobeMessageActive(System.Action<HUDWndStrobeMessage> in_setup)
    {
        if (m_strobeMessagePend)
        {
            m_strobeMessagePending.Add(in_setup);
            return;
        }
        HUDWndStrobeMessage window = (HUDWndStrobeMessage)openHUD(eHUD.strobeMessage, eTargetSurface.HUD);
        in_setup(window);
        StartCoroutine(closeStrobeMessage(window));
    }

    private System.Collections.IEnumerator closeStrobeMessage(HUDWndStrobeMessage in_window)
    {
        for (float time = 0.0f; time < STROBE_MESSAGE_TIME; time += HUDWndStrobeMessage.isAbleWorking() ? Time.deltaTime : 0.0f)
        {
            yield return null;
        }
        in_window.closeHUD(false, HUDRsltWnd.createShutdown());
    }

    /// <summary>
    /// While a script's shop runs, strobe messages wait; they show when it ends.
    /// </summary>
    public void strobeMessagePendCreatingByScript(bool in_pend)
    {
        m_strobeMessagePend = in_pend;
        if (!in_pend)
        {
            List<System.Action<HUDWndStrobeMessage>> pending = m_strobeMessagePending;
            m_strobeMessagePending = new List<System.Action<HUDWndStrobeMessage>>();
            pending.ForEach(strobeMessageActive);
        }
    }

    /// <summary>
    /// The world position of a map position (on the ground); false while no map is loaded.
    /// </summary>
    public static bool convertMapPosToWorld(Vector2 in_mapPos, out Vector3 out_world)
    {
        out_world = new Vector3(in_mapPos.x, 0.0f, in_mapPos.y);
        return MapManager.IsValid();
    }

    /// <summary>
    /// The HUD position of a world position, through the main camera; false without one.
    /// </summary>
    public static bool convertWorldToHUD(Vector3 in_world, out Vector3 out_hudLocal)
    {
        Camera camera = Camera.main;
        out_hudLocal = camera != null ? camera.WorldToScreenPoint(in_world) : Vector3.zero;
        return camera != null;
    }
}
