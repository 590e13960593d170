using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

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
        infoPicture,
        dlgQuestOrder,
        questCompleted,
        // Opened by the system scripts
        storageList,
        recipeList,
        dlgBuildingInfoMaterial,
        dlgNormalScrollList,
        raceSign,
        retireButton,
    };

    public enum eTargetSurface
    {
        HUD,
    };

    private static HUDManager s_instance;

    private List<HUDWndBase> m_windows = new List<HUDWndBase>();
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

        // An unused cancel presses the cancel button of the top window that takes input.
        if (!response.isUsed(InputController.ButtonType.Cancel)
            && InputController.GetInstance().getButtonState(InputController.ButtonType.Cancel).m_trigger)
        {
            for (int i = m_windows.Count - 1; i >= 0; i--)
            {
                if (m_windows[i].isInputActive())
                {
                    UnityEngine.UI.Button cancel = m_windows[i].getShortcutButtonCancel();
                    if (cancel != null && cancel.gameObject.activeInHierarchy && cancel.IsInteractable())
                    {
                        cancel.onClick.Invoke();
                    }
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
        GameObject prefab = Resources.Load<GameObject>("HUD/" + in_hud);
        GameObject go = Instantiate(prefab, transform, false);
        HUDWndBase window = go.GetComponent<HUDWndBase>();
        window.setFinishDelegate(in_cb);
        m_windows.Add(window);
        return window;
    }

    /// <summary>
    /// Called by a window when its close starts: it leaves the input order and the occupation,
    /// and drops the focus.
    /// </summary>
    public void onWindowClosing(HUDWndBase in_window)
    {
        m_windows.Remove(in_window);
        m_noCursorWindows.Remove(in_window);
        m_occupyWindows.Remove(in_window);
        GameObject focused = GetFocusedControl();
        if (focused != null && isChildGameObject(in_window.gameObject, focused))
        {
            SetFocusControl(null);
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

    public void mainMenuShortcutActive(HUDWndMainMenuShortcut.DIParams in_diParams, HUDWndBase.FinishDelegate in_cb)
    {
        if (m_mainMenuShortcut == null)
        {
            m_mainMenuShortcut = (HUDWndMainMenuShortcut)openHUD(eHUD.mainMenuShortcut, eTargetSurface.HUD, in_cb);
        }
        m_mainMenuShortcut.setup(in_diParams);
    }

    public void mainMenuShortcutInactive(bool in_immediate)
    {
        if (m_mainMenuShortcut != null)
        {
            m_mainMenuShortcut.closeHUD(in_immediate, HUDRsltWnd.createShutdown());
            m_mainMenuShortcut = null;
        }
    }

    public void statusActive(bool in_show, bool in_immediate)
    {
        if (in_show && m_status == null)
        {
            m_status = (HUDWndStatus)openHUD(eHUD.status, eTargetSurface.HUD);
        }
        else if (!in_show && m_status != null)
        {
            m_status.closeHUD(in_immediate, HUDRsltWnd.createShutdown());
            m_status = null;
        }
    }

    public void mainMenuActive(HUDWndMainMenu.DIParams in_diParams, HUDWndBase.FinishDelegate in_cb)
    {
        ((HUDWndMainMenu)openHUD(eHUD.mainMenu, eTargetSurface.HUD, in_cb)).setup(in_diParams);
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

    // Opened by the event scripts

    /// <summary>
    /// The quest order dialog of in_questId; in_cb gets its result when it closes.
    /// </summary>
    public void dlgQuestOrderActive(int in_questId, HUDWndBase.FinishDelegate in_cb)
    {
        HUDWndDlgQuestOrder window = (HUDWndDlgQuestOrder)openHUD(eHUD.dlgQuestOrder, eTargetSurface.HUD, in_cb);
        window.setup(in_questId);
    }

    /// <summary>
    /// The quest completed notice of in_questId with its reward item.
    /// </summary>
    public void questCompletedActive(int in_questId, int in_rewardItemId, HUDWndBase.FinishDelegate in_cb)
    {
        HUDWndQuestCompleted window = (HUDWndQuestCompleted)openHUD(eHUD.questCompleted, eTargetSurface.HUD, in_cb);
        window.setup(in_questId, in_rewardItemId);
    }

    // Opened by the event scripts: windows of the field overlays, not written yet.
    public void progressActive(bool in_active, bool in_immediate) { }
    public void fishingPointActive(bool in_active, int in_point) { }
    public void bagShortcutActive(HUDWndBagShortcut.DIParams in_params, HUDWndBase.FinishDelegate in_cb) { }
    public void bagShortcutInactive(bool in_immediate) { }
    public void dlgSettingNameActive(HUDWndDlgSettingName.eTarget in_target, string in_name, HUDWndBase.FinishDelegate in_cb) { }
    public void dlgMiniScrollListActive(string in_title, HUDCtrlScrollList.eListType in_type, int in_index, HUDWndBase.FinishDelegate in_cb) { }
    public void strobeMessagePendCreatingByScript(bool in_pend) { }

    // Opened by the system scripts
    private HUDWndRaceSign m_raceSign;

    public void storageListActive(HUDIdItemInStorage.eStorageId in_storageId, bool in_readOnly, HUDWndBase.FinishDelegate in_cb)
    {
        openHUD(eHUD.storageList, eTargetSurface.HUD, in_cb);
    }

    public void recipeListActive(HUDIdRecipeTradeItem.eRecipeTradeItemType in_type, HUDWndBase.FinishDelegate in_cb)
    {
        openHUD(eHUD.recipeList, eTargetSurface.HUD, in_cb);
    }

    public void craftBuildingActive(int in_recipe, HUDWndBase.FinishDelegate in_cb)
    {
        openHUD(eHUD.dlgBuildingInfoMaterial, eTargetSurface.HUD, in_cb);
    }

    public void dlgNormalScrollListActive(string in_title, HUDCtrlScrollList.eListType in_type, int in_subId, HUDWndBase.FinishDelegate in_cb)
    {
        openHUD(eHUD.dlgNormalScrollList, eTargetSurface.HUD, in_cb);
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
}
