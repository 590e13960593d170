/*
 * Drives a full-screen mini map window where the player can point at or select one of ten areas
 * and, after a yes/no dialog, request a map jump there. When the window starts, it shows or hides
 * each area's images by whether that area is opened, then places character icons in slots computed
 * from map IDs and positions. Each update frame, mouse movement and input focus choose the
 * highlighted area, which sets the cursor, the draw order and the area name. Pressing an area
 * button opens a confirm dialog that stops input and animation; a yes builds a jump result, passes
 * it to an optional callback, and closes the window with it. Static helpers also expose the same
 * region lookup to other code, for example to find the player's current area.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDWndMiniMap : HUDWndDlgBase
{
    [SerializeField]
    [TooltipAttribute("全画面拡大のためのスケール対象となるゲームオブジェクト")]
    private RectTransform m_rtScaleOverScreen = null;

    /// <summary>
    /// Upper bound on sub-areas per MiniMapData row; icon slot indices reserve this many plus one
    /// slot per row, so each row owns a block of 8 slots.
    /// </summary>
    private const int SUB_AREA_NUM_MAX_IN_MINI_MAP_DATA = 7;

    [SerializeField]
    [TooltipAttribute("マップ名")]
    private Text m_textMapName = null;

    [SerializeField]
    [TooltipAttribute("牧場西のボタン")]
    private Button m_buttonRanch_W = null;
    [SerializeField]
    [TooltipAttribute("牧場西の選択時カーソル")]
    private GameObject m_goCursorRanch_W = null;

    [SerializeField]
    [TooltipAttribute("牧場東のボタン")]
    private Button m_buttonRanch_E = null;
    [SerializeField]
    [TooltipAttribute("牧場東の選択時カーソル")]
    private GameObject m_goCursorRanch_E = null;

    [SerializeField]
    [TooltipAttribute("牧場南のボタン")]
    private Button m_buttonRanch_S = null;
    [SerializeField]
    [TooltipAttribute("牧場南の選択時カーソル")]
    private GameObject m_goCursorRanch_S = null;

    [SerializeField]
    [TooltipAttribute("町のボタン")]
    private Button m_buttonTown = null;
    [SerializeField]
    [TooltipAttribute("町の選択時カーソル")]
    private GameObject m_goCursorTown = null;

    [SerializeField]
    [TooltipAttribute("浜辺西のボタン")]
    private Button m_buttonBeach_W = null;
    [SerializeField]
    [TooltipAttribute("浜辺西の選択時カーソル")]
    private GameObject m_goCursorBeach_W = null;

    [SerializeField]
    [TooltipAttribute("浜辺中央のボタン")]
    private Button m_buttonBeach_C = null;
    [SerializeField]
    [TooltipAttribute("浜辺中央の選択時カーソル")]
    private GameObject m_goCursorBeach_C = null;

    [SerializeField]
    [TooltipAttribute("浜辺東のボタン")]
    private Button m_buttonBeach_E = null;
    [SerializeField]
    [TooltipAttribute("浜辺東の選択時カーソル")]
    private GameObject m_goCursorBeach_E = null;

    [SerializeField]
    [TooltipAttribute("岩山のボタン")]
    private Button m_buttonGround = null;
    [SerializeField]
    [TooltipAttribute("岩山の選択時カーソル")]
    private GameObject m_goCursorGround = null;

    [SerializeField]
    [TooltipAttribute("灯台のボタン")]
    private Button m_buttonLighthouse = null;
    [SerializeField]
    [TooltipAttribute("灯台の選択時カーソル")]
    private GameObject m_goCursorLighthouse = null;

    [SerializeField]
    [TooltipAttribute("山場のボタン")]
    private Button m_buttonMountain = null;
    [SerializeField]
    [TooltipAttribute("山場の選択時カーソル")]
    private GameObject m_goCursorMountain = null;

    [SerializeField]
    [TooltipAttribute("アイコンをのせる下地のゲームオブジェクト")]
    private GameObject m_baseIconSlot = null;
    [SerializeField]
    [TooltipAttribute("アイコンの描画コントロールのprefab")]
    private GameObject m_prefabCtrlIconSlot = null;

    [SerializeField]
    [TooltipAttribute("ダイアログを開いた時とかにアニメを中断させるAnimator")]
    private Animator[] m_anmStoppingTargetAry = null;

    [SerializeField]
    [TooltipAttribute("牧場西の下地イメージ")]
    private GameObject m_goBaseSelectedRanch_W = null;
    [SerializeField]
    [TooltipAttribute("牧場東の下地イメージ")]
    private GameObject m_goBaseSelectedRanch_E = null;
    [SerializeField]
    [TooltipAttribute("牧場南の下地イメージ")]
    private GameObject m_goBaseSelectedRanch_S = null;
    [SerializeField]
    [TooltipAttribute("町の下地イメージ")]
    private GameObject m_goBaseSelectedTown = null;
    [SerializeField]
    [TooltipAttribute("浜辺西の下地イメージ")]
    private GameObject m_goBaseSelectedBeach_W = null;
    [SerializeField]
    [TooltipAttribute("浜辺中央の下地イメージ")]
    private GameObject m_goBaseSelectedBeach_C = null;
    [SerializeField]
    [TooltipAttribute("浜辺東の下地イメージ")]
    private GameObject m_goBaseSelectedBeach_E = null;
    [SerializeField]
    [TooltipAttribute("岩山の下地イメージ")]
    private GameObject m_goBaseSelectedGround = null;
    [SerializeField]
    [TooltipAttribute("灯台の下地イメージ")]
    private GameObject m_goBaseSelectedLighthouse = null;
    [SerializeField]
    [TooltipAttribute("山場の下地イメージ")]
    private GameObject m_goBaseSelectedMountain = null;

    [SerializeField]
    [TooltipAttribute("牧場西の選択された有効イメージ")]
    private GameObject m_goEnableSelectedRanch_W = null;
    [SerializeField]
    [TooltipAttribute("牧場東の選択された有効イメージ")]
    private GameObject m_goEnableSelectedRanch_E = null;
    [SerializeField]
    [TooltipAttribute("牧場南の選択された有効イメージ")]
    private GameObject m_goEnableSelectedRanch_S = null;
    [SerializeField]
    [TooltipAttribute("町の選択された有効イメージ")]
    private GameObject m_goEnableSelectedTown = null;
    [SerializeField]
    [TooltipAttribute("浜辺西の選択された有効イメージ")]
    private GameObject m_goEnableSelectedBeach_W = null;
    [SerializeField]
    [TooltipAttribute("浜辺中央の選択された有効イメージ")]
    private GameObject m_goEnableSelectedBeach_C = null;
    [SerializeField]
    [TooltipAttribute("浜辺東の選択された有効イメージ")]
    private GameObject m_goEnableSelectedBeach_E = null;
    [SerializeField]
    [TooltipAttribute("岩山の選択された有効イメージ")]
    private GameObject m_goEnableSelectedGround = null;
    [SerializeField]
    [TooltipAttribute("灯台の選択された有効イメージ")]
    private GameObject m_goEnableSelectedLighthouse = null;
    [SerializeField]
    [TooltipAttribute("山場の選択された有効イメージ")]
    private GameObject m_goEnableSelectedMountain = null;

    [SerializeField]
    [TooltipAttribute("牧場西の選択された無効イメージ")]
    private GameObject m_goDisableSelectedRanch_W = null;
    [SerializeField]
    [TooltipAttribute("牧場東の選択された無効イメージ")]
    private GameObject m_goDisableSelectedRanch_E = null;
    [SerializeField]
    [TooltipAttribute("牧場南の選択された無効イメージ")]
    private GameObject m_goDisableSelectedRanch_S = null;
    [SerializeField]
    [TooltipAttribute("町の選択された無効イメージ")]
    private GameObject m_goDisableSelectedTown = null;
    [SerializeField]
    [TooltipAttribute("浜辺西の選択された無効イメージ")]
    private GameObject m_goDisableSelectedBeach_W = null;
    [SerializeField]
    [TooltipAttribute("浜辺中央の選択された無効イメージ")]
    private GameObject m_goDisableSelectedBeach_C = null;
    [SerializeField]
    [TooltipAttribute("浜辺東の選択された無効イメージ")]
    private GameObject m_goDisableSelectedBeach_E = null;
    [SerializeField]
    [TooltipAttribute("岩山の選択された無効イメージ")]
    private GameObject m_goDisableSelectedGround = null;
    [SerializeField]
    [TooltipAttribute("灯台の選択された無効イメージ")]
    private GameObject m_goDisableSelectedLighthouse = null;
    [SerializeField]
    [TooltipAttribute("山場の選択された無効イメージ")]
    private GameObject m_goDisableSelectedMountain = null;

    [SerializeField]
    [TooltipAttribute("牧場西のパーツルート")]
    private Transform m_trsRootRanch_W = null;
    [SerializeField]
    [TooltipAttribute("牧場東のパーツルート")]
    private Transform m_trsRootRanch_E = null;
    [SerializeField]
    [TooltipAttribute("牧場南のパーツルート")]
    private Transform m_trsRootRanch_S = null;
    [SerializeField]
    [TooltipAttribute("町のパーツルート")]
    private Transform m_trsRootTown = null;
    [SerializeField]
    [TooltipAttribute("浜辺西のパーツルート")]
    private Transform m_trsRootBeach_W = null;
    [SerializeField]
    [TooltipAttribute("浜辺中央のパーツルート")]
    private Transform m_trsRootBeach_C = null;
    [SerializeField]
    [TooltipAttribute("浜辺東のパーツルート")]
    private Transform m_trsRootBeach_E = null;
    [SerializeField]
    [TooltipAttribute("岩山のパーツルート")]
    private Transform m_trsRootGround = null;
    [SerializeField]
    [TooltipAttribute("灯台のパーツルート")]
    private Transform m_trsRootLighthouse = null;
    [SerializeField]
    [TooltipAttribute("山場のパーツルート")]
    private Transform m_trsRootMountain = null;

    [SerializeField]
    [TooltipAttribute("牧場西のヒットエリア")]
    private RectTransform m_rtHitRanch_W = null;
    [SerializeField]
    [TooltipAttribute("牧場東のヒットエリア")]
    private RectTransform m_rtHitRanch_E = null;
    [SerializeField]
    [TooltipAttribute("牧場南のヒットエリア")]
    private RectTransform m_rtHitRanch_S = null;
    [SerializeField]
    [TooltipAttribute("町のヒットエリア")]
    private RectTransform m_rtHitTown = null;
    [SerializeField]
    [TooltipAttribute("浜辺西のヒットエリア")]
    private RectTransform m_rtHitBeach_W = null;
    [SerializeField]
    [TooltipAttribute("浜辺中央のヒットエリア")]
    private RectTransform m_rtHitBeach_C = null;
    [SerializeField]
    [TooltipAttribute("浜辺東のヒットエリア")]
    private RectTransform m_rtHitBeach_E = null;
    [SerializeField]
    [TooltipAttribute("岩山のヒットエリア")]
    private RectTransform m_rtHitGround = null;
    [SerializeField]
    [TooltipAttribute("灯台のヒットエリア")]
    private RectTransform m_rtHitLighthouse = null;
    [SerializeField]
    [TooltipAttribute("山場のヒットエリア")]
    private RectTransform m_rtHitMountain = null;


    /// <summary>
    /// Set from the Unity application focus and pause messages; while true, mouse tracking is
    /// suspended and re-baselined once it clears.
    /// </summary>
    private bool m_isPause = false;

    /// <summary>
    /// Optional host callback asked in isAbleMapJump whether an area may be jumped to; returning
    /// false blocks the confirm dialog.
    /// </summary>
    public delegate bool DIEnableMapJump(eArea in_area);
    /// <summary>
    /// Optional host callback that receives the map jump result just before the window closes with
    /// that same result.
    /// </summary>
    public delegate void DIExecuteMapJump(HUDRsltWnd in_result);
    /// <summary>
    /// Bundles the two optional callbacks handed to setup; either one may be null and each is
    /// null-checked before it is called.
    /// </summary>
    public class DIParams
    {
        public DIEnableMapJump m_enableMapJump;
        public DIExecuteMapJump m_executeMapJump;

        /// <summary>
        /// Produces a parameter set with no callbacks, so every opened area can be jumped to and
        /// nothing extra runs on a jump.
        /// </summary>
        public static DIParams create()
        {
            return create(null,null);
        }

        public static DIParams create(DIEnableMapJump in_enableMapJump, DIExecuteMapJump in_executeMapJump)
        {
            var inst = new DIParams();
            inst.m_enableMapJump = in_enableMapJump;
            inst.m_executeMapJump = in_executeMapJump;
            return inst;
        }
    }
    /// <summary>
    /// Assigned in setup; null behaves the same as a DIParams with both callbacks null.
    /// </summary>
    private DIParams m_diParams = null;

    /// <summary>
    /// True from the moment the confirm dialog opens until its result arrives; while true,
    /// updateValueImpl skips the mouse and focus tracking.
    /// </summary>
    private bool m_nowConfirmMapJump = false;

    /// <summary>
    /// Explicit values run 0 to 9 and match the order of m_areaAry, so enum count plus one sizes
    /// the icon slot array.
    /// </summary>
    public enum eArea
    {
        ranch_W = 0,
        ranch_E = 1,
        ranch_S = 2,
        town = 3,
        beach_W = 4,
        beach_C = 5,
        beach_E = 6,
        ground = 7,
        lighthouse = 8,
        mountain = 9,
    }
    /// <summary>
    /// Area whose button currently has focus; it selects the cursor and area name and is where hit
    /// testing starts.
    /// </summary>
    private eArea m_lastFocusArea = eArea.ranch_W;

    /// <summary>
    /// Maps an area to its row in g_db.MiniMapData; 0 is the not-found result, and every caller
    /// treats row 0 as having no data (no name, not opened, no sub-areas, no jump).
    /// </summary>
    public static int getMiniMapDataIndex(eArea in_area)
    {
        int idx = 0;
        switch(in_area)
        {
            case eArea.ranch_W:     idx = 1; break;
            case eArea.ranch_E:     idx = 3; break;
            case eArea.ranch_S:     idx = 2; break;
            case eArea.town:        idx = 9; break;
            case eArea.beach_W:     idx = 5; break;
            case eArea.beach_C:     idx = 6; break;
            case eArea.beach_E:     idx = 7; break;
            case eArea.ground:      idx = 10; break;
            case eArea.lighthouse:  idx = 8; break;
            case eArea.mountain:    idx = 4; break; 
        }
        return idx;
    }

    /// <summary>
    /// Remembered when the confirm dialog opens so OnDlgMapJumpConfirm knows which row's jump
    /// position to use.
    /// </summary>
    private eArea m_confirmMapJumpArea = eArea.ranch_W;

    /// <summary>
    /// Created lazily in setupCharaIconArray with one entry per slot index; a slot's control exists
    /// only once some character has been placed in it.
    /// </summary>
    private HUDCtrlMiniMapIconSlot[] m_iconSlotAry = null;

    /// <summary>
    /// Packs a MiniMapData row and sub-area into one index: row times 8 plus sub-area plus 1, where
    /// sub-area -1 means the area itself. For example, row 3 with sub-area 2 gives 3*8+3 = 27, and
    /// row 3 alone gives 24.
    /// </summary>
    private static int getIconSlotIdx(int in_miniMapDataIdx, int in_subAreaIdx=-1)
    {
        return in_miniMapDataIdx * (SUB_AREA_NUM_MAX_IN_MINI_MAP_DATA+1) + (in_subAreaIdx+1);
    }

    /// <summary>
    /// Inverse of getIconSlotIdx for the row: integer division by 8, so slot 27 gives row 3.
    /// </summary>
    private static int getMiniMapDataIdxFromIconSlotIdx(int in_iconSlotIdx)
    {
        return (in_iconSlotIdx / (SUB_AREA_NUM_MAX_IN_MINI_MAP_DATA+1));
    }

    /// <summary>
    /// Inverse for the sub-area: remainder by 8 minus 1, so slot 27 gives sub-area 2 and slot 24
    /// gives -1, which means the area itself.
    /// </summary>
    private static int getSubAreaIdxFromIconSlotIdx(int in_iconSlotIdx)
    {
        return (in_iconSlotIdx % (SUB_AREA_NUM_MAX_IN_MINI_MAP_DATA+1)) - 1;
    }

    /// <summary>
    /// A negative sub-area index stands for the whole area rather than one of its sub-areas.
    /// </summary>
    private static bool isSubAreaIdxReferedArea(int in_subAreaIdx)
    {
        return in_subAreaIdx < 0;
    }

    /// <summary>
    /// Chooses the icon coordinates from the area row itself when there is no sub-area, otherwise
    /// from the MiniMapSubArea row that the area's subarea list points to.
    /// </summary>
    private static Vector3 getIconSlotPosition(int in_miniMapDataIdx, int in_subAreaIdx = -1)
    {
        if(isSubAreaIdxReferedArea(in_subAreaIdx))
        {
            return new Vector3(
                        (float)g_db.MiniMapData[in_miniMapDataIdx].icon_posx,
                        (float)g_db.MiniMapData[in_miniMapDataIdx].icon_posy,
                        0);
        }
        // subarea holds row indices into g_db.MiniMapSubArea, not positions; the icon position is
        // read from that referenced row.
        int subAreaDataIdx = g_db.MiniMapData[in_miniMapDataIdx].subarea[in_subAreaIdx];
        return new Vector3(g_db.MiniMapSubArea[subAreaDataIdx].icon_posx,
                            (float)g_db.MiniMapSubArea[subAreaDataIdx].icon_posy,
                            0);
    }


    /// <summary>
    /// Sets the map name label from the focused area's localized name; without a label it does
    /// nothing.
    /// </summary>
    private void setAreaName(eArea in_area)
    {
        if(m_textMapName==null)
        {
            return;
        }
        int miniMapDataIdx = getMiniMapDataIndex(in_area);

        // Row 0 is the no-data case, so the label is cleared instead of being read from the table.
        if(miniMapDataIdx != 0)
        {
            m_textMapName.text = MessageData.GetLocal(g_db.MiniMapData[miniMapDataIdx].areaName);
        }
        else
        {
            m_textMapName.text = string.Empty;
        }
    }

    /// <summary>
    /// Fixed iteration order for every per-area loop; getHitArea and getAreaFromButton return the
    /// first match in this order.
    /// </summary>
    private readonly eArea[] m_areaAry = new []{
                    eArea.ranch_W,
                    eArea.ranch_E,
                    eArea.ranch_S,
                    eArea.town,
                    eArea.beach_W,
                    eArea.beach_C,
                    eArea.beach_E,
                    eArea.ground,
                    eArea.lighthouse,
                    eArea.mountain
                };

    /// <summary>
    /// Makes the given area's cursor the only active one and brings that area's part root to the
    /// front.
    /// </summary>
    private void setCursor(eArea in_area)
    {
        GameObject enableGO = null;
        for(int i=0; i<m_areaAry.Length;++i)
        {
            eArea area = m_areaAry[i];
            GameObject cursor = getCursor(area);
            if(in_area == area)
            {
                enableGO = cursor;
            }
            else
            {
                // Every non-selected cursor is turned off first; the selected one is activated
                // after the loop, so it ends up active even when cursor objects are shared between
                // areas.
                cursor.SetActive(false);
            }
        }

        if(enableGO!=null)
        {
            enableGO.SetActive(true);
        }

        // Moving the root to the last sibling makes Unity UI draw it after its siblings, so the
        // focused area renders on top.
        Transform root = getRootTransform(in_area);
        if(root!=null)
        {
            root.SetAsLastSibling();
        }
    }



    /// <summary>
    /// Returns the serialized Button for an area, or null for a value outside the ten cases;
    /// getCursor and the other per-area getters below follow the same switch pattern.
    /// </summary>
    private Button getButton(eArea in_area)
    {
        switch(in_area)
        {
            case eArea.ranch_W:    return m_buttonRanch_W;
            case eArea.ranch_E:    return m_buttonRanch_E;
            case eArea.ranch_S:    return m_buttonRanch_S;
            case eArea.town:       return m_buttonTown;
            case eArea.beach_W:    return m_buttonBeach_W;
            case eArea.beach_C:    return m_buttonBeach_C;
            case eArea.beach_E:    return m_buttonBeach_E;
            case eArea.ground:     return m_buttonGround;
            case eArea.lighthouse: return m_buttonLighthouse;
            case eArea.mountain:   return m_buttonMountain;
        }
        return null;
    }


    private GameObject getCursor(eArea in_area)
    {
        switch(in_area)
        {
            case eArea.ranch_W:    return m_goCursorRanch_W;
            case eArea.ranch_E:    return m_goCursorRanch_E;
            case eArea.ranch_S:    return m_goCursorRanch_S;
            case eArea.town:       return m_goCursorTown;
            case eArea.beach_W:    return m_goCursorBeach_W;
            case eArea.beach_C:    return m_goCursorBeach_C;
            case eArea.beach_E:    return m_goCursorBeach_E;
            case eArea.ground:     return m_goCursorGround;
            case eArea.lighthouse: return m_goCursorLighthouse;
            case eArea.mountain:   return m_goCursorMountain;
        }
        return null;
    }


    /// <summary>
    /// Reverse lookup by linear search over m_areaAry; a button that belongs to no area yields
    /// in_notFound, so updateAreaByFocus keeps the current area when focus lands elsewhere.
    /// </summary>
    private eArea getAreaFromButton(Button in_button,eArea in_notFound)
    {
        for(int i=0; i<m_areaAry.Length; ++i)
        {
            eArea area = m_areaAry[i];
            if(getButton(area) == in_button)
            {
                return area;
            }
        }
        return in_notFound;
    }

    /// <summary>
    /// Turns off the Button component of every area so that no area can be clicked while the window
    /// is being cancelled.
    /// </summary>
    private void setAllButtonToDisable()
    {
        for(int i=0; i<m_areaAry.Length; ++i)
        {
            eArea area = m_areaAry[i];        
            var button = getButton(area);

            button.enabled = false;
        }
    }


    /// <summary>
    /// Freezes every listed Animator by setting its speed to 0.
    /// </summary>
    private void animationStop()
    {
        if(m_anmStoppingTargetAry != null)
        {
            for(int i=0; i<m_anmStoppingTargetAry.Length; ++i)
            {
                m_anmStoppingTargetAry[i].speed = 0.0f;
            }
        }
    }

    /// <summary>
    /// Restores every listed Animator to speed 1 rather than to any earlier speed.
    /// </summary>
    private void animationResume()
    {
        if(m_anmStoppingTargetAry != null)
        {
            for(int i=0; i<m_anmStoppingTargetAry.Length; ++i)
            {
                m_anmStoppingTargetAry[i].speed = 1.0f;
            }
        }
    }

    /// <summary>
    /// Returns the base image shown when the area is opened; StartImpl toggles it and tolerates
    /// null.
    /// </summary>
    private GameObject getBaseGameObject(eArea in_area)
    {
        switch(in_area)
        {
            case eArea.ranch_W:     return m_goBaseSelectedRanch_W;
            case eArea.ranch_E:     return m_goBaseSelectedRanch_E;
            case eArea.ranch_S:     return m_goBaseSelectedRanch_S;
            case eArea.town:        return m_goBaseSelectedTown;
            case eArea.beach_W:     return m_goBaseSelectedBeach_W;
            case eArea.beach_C:     return m_goBaseSelectedBeach_C;
            case eArea.beach_E:     return m_goBaseSelectedBeach_E;
            case eArea.ground:      return m_goBaseSelectedGround;
            case eArea.lighthouse:  return m_goBaseSelectedLighthouse;
            case eArea.mountain:    return m_goBaseSelectedMountain;
        }
        return null;
    }

    private GameObject getEnableSelectedGameObject(eArea in_area)
    {
        switch(in_area)
        {
            case eArea.ranch_W:     return m_goEnableSelectedRanch_W;
            case eArea.ranch_E:     return m_goEnableSelectedRanch_E;
            case eArea.ranch_S:     return m_goEnableSelectedRanch_S;
            case eArea.town:        return m_goEnableSelectedTown;
            case eArea.beach_W:     return m_goEnableSelectedBeach_W;
            case eArea.beach_C:     return m_goEnableSelectedBeach_C;
            case eArea.beach_E:     return m_goEnableSelectedBeach_E;
            case eArea.ground:      return m_goEnableSelectedGround;
            case eArea.lighthouse:  return m_goEnableSelectedLighthouse;
            case eArea.mountain:    return m_goEnableSelectedMountain;
        }
        return null;
    }

    private GameObject getDisableSelectedGameObject(eArea in_area)
    {
        switch(in_area)
        {
            case eArea.ranch_W:     return m_goDisableSelectedRanch_W;
            case eArea.ranch_E:     return m_goDisableSelectedRanch_E;
            case eArea.ranch_S:     return m_goDisableSelectedRanch_S;
            case eArea.town:        return m_goDisableSelectedTown;
            case eArea.beach_W:     return m_goDisableSelectedBeach_W;
            case eArea.beach_C:     return m_goDisableSelectedBeach_C;
            case eArea.beach_E:     return m_goDisableSelectedBeach_E;
            case eArea.ground:      return m_goDisableSelectedGround;
            case eArea.lighthouse:  return m_goDisableSelectedLighthouse;
            case eArea.mountain:    return m_goDisableSelectedMountain;
        }
        return null;
    }

    /// <summary>
    /// Returns the area's part root, which setCursor moves to the front of its siblings.
    /// </summary>
    private Transform getRootTransform(eArea in_area)
    {
        switch(in_area)
        {
            case eArea.ranch_W:     return m_trsRootRanch_W;
            case eArea.ranch_E:     return m_trsRootRanch_E;
            case eArea.ranch_S:     return m_trsRootRanch_S;
            case eArea.town:        return m_trsRootTown;
            case eArea.beach_W:     return m_trsRootBeach_W;
            case eArea.beach_C:     return m_trsRootBeach_C;
            case eArea.beach_E:     return m_trsRootBeach_E;
            case eArea.ground:      return m_trsRootGround;
            case eArea.lighthouse:  return m_trsRootLighthouse;
            case eArea.mountain:    return m_trsRootMountain;
        }
        return null;
    }

    /// <summary>
    /// Returns the rectangle that decides mouse hit testing for an area; a null entry means that
    /// area can never be hit.
    /// </summary>
    private RectTransform getHitRectTransform(eArea in_area)
    {
        switch(in_area)
        {
            case eArea.ranch_W:     return m_rtHitRanch_W;
            case eArea.ranch_E:     return m_rtHitRanch_E;
            case eArea.ranch_S:     return m_rtHitRanch_S;
            case eArea.town:        return m_rtHitTown;
            case eArea.beach_W:     return m_rtHitBeach_W;
            case eArea.beach_C:     return m_rtHitBeach_C;
            case eArea.beach_E:     return m_rtHitBeach_E;
            case eArea.ground:      return m_rtHitGround;
            case eArea.lighthouse:  return m_rtHitLighthouse;
            case eArea.mountain:    return m_rtHitMountain;
        }
        return null;
    }

    /// <summary>
    /// Converts the screen point into the rectangle's local space using the HUD camera and checks
    /// it against the rect bounds; a null rectangle never contains anything.
    /// </summary>
    private bool isInArea(Camera in_camera, Vector2 in_pos, RectTransform in_rt)
    {
        if(in_rt != null)
        {
            Vector2 cursorPosToRect;  
            // The conversion result is used without checking its return value; a point that cannot
            // be projected leaves cursorPosToRect at whatever the call wrote.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(
                                        in_rt,
                                        in_pos,
                                        in_camera,
                                        out cursorPosToRect);

            if(in_rt.rect.Contains(cursorPosToRect))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Finds which area's hit rectangle holds the mouse, preferring the current area, then trying
    /// the others in m_areaAry order, and falling back to the current area when nothing is hit or
    /// there is no camera.
    /// </summary>
    private eArea getHitArea(Vector2 in_pos, eArea in_cur)
    {
        var hudManager = HUDManager.GetInstance();
        var camera = hudManager.getCamera();
        if(camera != null)
        {
            // Testing the current area first means that where hit rectangles overlap, focus stays
            // where it is instead of jumping to the earlier area in the array.
            if(isInArea(camera, in_pos, getHitRectTransform(in_cur) ) )
            {
                return in_cur;
            }
            
            // The first other area whose rectangle contains the point wins, so overlaps between
            // non-current areas resolve in m_areaAry order.
            for(int i = 0; i < m_areaAry.Length; ++i)
            {
                eArea area = m_areaAry[i];
                if(area == in_cur)
                {
                    continue;
                }

                if(isInArea(camera, in_pos, getHitRectTransform(area) ) )
                {
                    return area;
                }
        
            }
        }
        return in_cur;
    }

    /// <summary>
    /// Resolves the player's area from the current map ID and the player character's position; when
    /// MapManager is not valid or no character is found, it returns ranch_W.
    /// </summary>
    public static eArea getPlayerCurrentArea()
    {
        var retArea = eArea.ranch_W;
        if(MapManager.IsValid())
        {
            int currentMapInfoId = MapManager.GetInstance().GetMapID();
            BlgCharController flon = (CharManager.GetInstance().Get(PlayerController.GetInstance().GetCharID()));

            if(flon != null)
            {
                retArea = HUDWndMiniMap.getAreaFromMap(currentMapInfoId,flon.GetPos());
            }
        }

        return retArea;
    }

    /// <summary>
    /// StartImpl reads m_lastFocusArea for the initial focus, cursor and name, so the area given
    /// here decides the first highlight if it is set before start.
    /// </summary>
    public void setup(eArea in_area,DIParams in_diParams)
    {
        changeDisableInputInteractableToEnabled();

        m_diParams = in_diParams;
        m_nowConfirmMapJump = false;
        m_lastFocusArea = in_area;
        // Clearing this makes the next mouse update only record a baseline position instead of
        // moving focus.
        m_getFirstMousePos = false;
    }


    /// <summary>
    /// One candidate region per area: a main map ID with a center point for distance weighting,
    /// plus the sub-areas listed in the area's MiniMapData row for exact matches.
    /// </summary>
    class MapRegion
    {
        public eArea m_area;
        public int m_mapInfoId;
        public Vector2 m_centerPos;
        /// <summary>
        /// Multiplier on the squared distance from the center; every region in m_mapRegionAry uses
        /// 1.0, so weights are plain squared distances.
        /// </summary>
        public float m_weightRatio;

        /// <summary>
        /// Outcome of testing one region: a certain match ends the search, a candidate with weight
        /// 0 or more competes by lowest weight, and a candidate with negative weight means no hit.
        /// </summary>
        public class hitResult
        {
            public eArea m_area;
            
            //候補ではなく確定されたか否か
            //マップ名と１対１対応のものはここが確定するようにする
            public bool m_certainty;

            public float m_weight;
            public int m_iconSlotIdx;

            /// <summary>
            /// Certain matches carry weight 0, but findAreaFromMap returns them before any weight
            /// comparison.
            /// </summary>
            public static hitResult createCertainty(eArea in_area,int in_iconSlotIdx)
            {
                var ret = new hitResult();
                ret.m_area = in_area;
                ret.m_certainty = true;
                ret.m_weight = 0;
                
                ret.m_iconSlotIdx = in_iconSlotIdx;

                return ret;
            }

            /// <summary>
            /// A weight below 0 is the marker for no hit; callers test certainty first and then the
            /// sign of the weight.
            /// </summary>
            public static hitResult createCandidate(eArea in_area, float in_weight, int in_iconSlotIdx)
            {
                var ret = new hitResult();
                ret.m_area = in_area;

                ret.m_certainty = false;

                ret.m_weight = in_weight;
                
                ret.m_iconSlotIdx = in_iconSlotIdx;

                return ret;
            }
        }

        public MapRegion()
        {

        }

        public Vector2 getCenterPos()
        {
            return m_centerPos;
        }

        /// <summary>
        /// A single miss result per region, built in create and returned on every miss, so callers
        /// must not modify it.
        /// </summary>
        private hitResult m_notInArea;
        
        /// <summary>
        /// Builds a region and its shared miss result with weight -1 and slot -1.
        /// </summary>
        public static MapRegion create(eArea in_area, int in_mapInfoId, Vector2 in_centerPos, float in_weightRatio)
        {
            var ret = new MapRegion();
            ret.m_area = in_area;
            ret.m_mapInfoId = in_mapInfoId;
            ret.m_centerPos = in_centerPos;
            ret.m_weightRatio = in_weightRatio;
            ret.m_notInArea = hitResult.createCandidate(in_area, -1.0f, -1);
            return ret;
        }

        /// <summary>
        /// On the region's main map ID, this returns a candidate weighted by distance from the
        /// center and using the area's own slot. On another map, it returns a certain hit when an
        /// unlocked sub-area lists that map, or otherwise the shared miss result.
        /// </summary>
        public hitResult checkArea(int in_mapInfoId, Vector2 in_pos)
        {
            int miniMapDataIdx = getMiniMapDataIndex(m_area);

            // A main map match is only a candidate because several regions can share one map ID,
            // as ranch_W, ranch_E and ranch_S all use 2 here.
            if(in_mapInfoId == m_mapInfoId)
            {
                Vector2 pos = in_pos;
                var vec = pos - m_centerPos;
                var sqrMag = vec.sqrMagnitude;
                // For example, ranch_S centered at (3008, 832) with position (3000, 1700) gives
                // 8^2 + 868^2 = 753488 times 1.0.
                var weight = sqrMag * m_weightRatio;
                return hitResult.createCandidate(m_area, weight, getIconSlotIdx(miniMapDataIdx));
            }
            else if(miniMapDataIdx != 0)
            {
                // Sub-areas are only searched when the area has a MiniMapData row; row 0 would
                // have no subarea list to read.
                var em = EventManager.GetInstance();
                for(int subAreaIdx = 0, num = g_db.MiniMapData[miniMapDataIdx].subarea.Length; subAreaIdx < num ; ++subAreaIdx)
                {
                    int subAreaDataIdx = g_db.MiniMapData[miniMapDataIdx].subarea[subAreaIdx];
                    // A sub-area entry of 0 marks an unused position in the list and is skipped.
                    if(subAreaDataIdx == 0)
                    {
                        continue;
                    }
                    var subAreaInfo = g_db.MiniMapSubArea[subAreaDataIdx];

                    // The first sub-area, in list order, whose map ID matches and whose open flag
                    // passes wins, and its position in the list becomes the sub-area slot.
                    if(in_mapInfoId == subAreaInfo.mapId)
                    {
                        int flagId = subAreaInfo.openFlag;
                        // An open flag of 0 means the sub-area needs no flag; otherwise
                        // EventManager must report the flag as set.
                        if(flagId != 0)
                        {
                            if(em.CheckFlag(flagId)==false)
                            {
                                continue;
                            }
                        }

                        return hitResult.createCertainty(m_area, getIconSlotIdx(miniMapDataIdx, subAreaIdx));
                    }
                }
            }
            // Reached when the map matches neither the main map nor any unlocked sub-area.
            return m_notInArea;
        }

        /// <summary>
        /// Always returns -1 whatever the arguments; the weighting used by the search happens in
        /// checkArea.
        /// </summary>
        public float getWeight(int in_mapInfoId, Vector2 in_pos)
        {
            return -1;
        }
    }

    /// <summary>
    /// Region definitions in m_areaAry order, with one region per area; regions that share a map ID
    /// compete by distance to their centers, and the others match their map ID with a weight
    /// measured from (0, 0).
    /// </summary>
    private static MapRegion[]  m_mapRegionAry = new[]
    {
           MapRegion.create( eArea.ranch_W,   2, new Vector2( 1856.0f, 1792.0f), 1.0f)
          ,MapRegion.create( eArea.ranch_E,   2, new Vector2( 4160.0f, 1792.0f), 1.0f)
          ,MapRegion.create( eArea.ranch_S,   2, new Vector2( 3008.0f,  832.0f), 1.0f)
          ,MapRegion.create( eArea.town,      7, new Vector2(    0.0f,    0.0f), 1.0f)
          ,MapRegion.create( eArea.beach_W,   5, new Vector2( 1728.0f, 1344.0f), 1.0f)
          ,MapRegion.create( eArea.beach_C,   5, new Vector2( 3392.0f, 1344.0f), 1.0f)
          ,MapRegion.create( eArea.beach_E,   5, new Vector2( 4800.0f, 1792.0f), 1.0f)
          ,MapRegion.create( eArea.ground,    4, new Vector2(    0.0f,    0.0f), 1.0f)
          ,MapRegion.create( eArea.lighthouse,6, new Vector2(    0.0f,    0.0f), 1.0f)
          ,MapRegion.create( eArea.mountain,  3, new Vector2(    0.0f,    0.0f), 1.0f)
    };

    /// <summary>
    /// Lazily created miss result (ranch_W, weight -1, slot 0) returned when no region hits; it is
    /// shared across calls.
    /// </summary>
    private static MapRegion.hitResult m_defaultHitResult = null;
    /// <summary>
    /// Lazily created miss result (ranch_W, weight -1, slot -1) used by getNPCPos; it is shared
    /// across calls.
    /// </summary>
    private static MapRegion.hitResult m_notHitResult = null;

    /// <summary>
    /// Scans opened regions in array order and returns the first certain match, or else the
    /// candidate with the lowest weight, or else the shared default miss.
    /// </summary>
    private static MapRegion.hitResult findAreaFromMap(int in_mapInfoId, Vector2 in_pos)
    {
        MapRegion.hitResult hr = null;
        for(int i=0; i<m_mapRegionAry.Length; ++i)
        {
            var mr = m_mapRegionAry[i] ;
            // Unopened areas never match, so characters on their maps fall through to another
            // region or to the miss result.
            if(isOpened(mr.m_area)==false)
            {
                continue;
            }

            var tmp = mr.checkArea(in_mapInfoId, in_pos);
            // A certain match wins immediately even if an earlier region produced a lower-weighted
            // candidate.
            if(tmp.m_certainty)
            {
                return tmp;
            }
            else if(tmp.m_weight<0)
            {
                // Negative weight is the miss marker from checkArea and never competes.
                continue;
            }
            else if(hr==null)
            {
                hr = tmp;
            }
            else if(hr.m_weight > tmp.m_weight)
            {
                    // The strict comparison keeps the earlier region on equal weights. For
                    // example, at (3000, 1700) ranch_W scores 1317200, ranch_E 1354064 and ranch_S
                    // 753488, so ranch_S wins.
                    hr = tmp;
            }
        }

        if(hr!=null)
        {
            return hr;
        }

        // With no hit, the result still reports ranch_W, so getAreaFromMap falls back to ranch_W,
        // while setupCharaIconArray skips it because its weight is -1.
        if(m_defaultHitResult==null)
        {
            m_defaultHitResult = MapRegion.hitResult.createCandidate( eArea.ranch_W, -1, 0 ) ;
        }
        return m_defaultHitResult;
    }

    /// <summary>
    /// Returns only the area of the search result; a miss shows up as ranch_W and cannot be told
    /// apart from a real ranch_W hit.
    /// </summary>
    public static eArea getAreaFromMap(int in_currentMapInfoId, Vector2 in_pos)
    {
        var hr = findAreaFromMap(in_currentMapInfoId,in_pos);
        return hr.m_area;
    }

    /// <summary>
    /// An area is opened when it has a MiniMapData row and either that row's open flag is 0 or the
    /// saved flag value is non-zero; an area without a row is never opened.
    /// </summary>
    private static bool isOpened(eArea in_area)
    {
        int miniMapDataIdx = getMiniMapDataIndex(in_area);
        if(miniMapDataIdx!=0)
        {
            int openFlag = g_db.MiniMapData[miniMapDataIdx].openFlag;
            if(openFlag != 0  )
            {
                if(SaveDataManager.GetInstance().GetSaveData().m_flagData.GetFlag(openFlag)==0)
                {
                    return false;
                }
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Initialization on start: per-area open-state images, character icons, then focus, cursor and
    /// name for m_lastFocusArea, and only after that the base start.
    /// </summary>
    protected override void StartImpl()
    {
        var hudManager = HUDManager.GetInstance();

        hudManager.inputFocusDisableDrawingCursor(this);  //マウスで使うので入力フォーカス移譲時にカーソル表示するのは止める
        
        for(int i=0; i<m_areaAry.Length; ++i)
        {
            eArea area = m_areaAry[i];

            GameObject baseGO = getBaseGameObject(area);
            GameObject eabledSelectedGO = getEnableSelectedGameObject(area);
            GameObject disabledSelectedGO = getDisableSelectedGameObject(area);

            // The base and enabled-selected images follow the opened state and the
            // disabled-selected image shows the opposite; a missing image is skipped.
            bool opened = (isOpened(area));
            bool notOpened = (opened == false);

            if(baseGO != null)
            {
                baseGO.SetActive(opened);
            }
            if(eabledSelectedGO != null)
            {
                eabledSelectedGO.SetActive(opened);
            }
            if(disabledSelectedGO != null)
            {
                disabledSelectedGO.SetActive(notOpened);
            }
        }

        // Icons are placed before focus is set, and they are built only here, so they reflect
        // positions at window start.
        setupCharaIconArray();

        setFocusToButton(m_lastFocusArea);
        setCursor(m_lastFocusArea);
        setAreaName(m_lastFocusArea);
        
        base.StartImpl();
    }

    /// <summary>
    /// Sizes the slot array once, then places the player icon and every active character's icon in
    /// the slot for the region their position resolves to.
    /// </summary>
    private void setupCharaIconArray()
    {
        if(m_iconSlotAry==null)
        {
            // With 10 areas and 7 sub-areas this is (10+1) * (7+1) = 88 slots, covering indices 0
            // to 87 (the largest reachable index is row 10, sub-area 6: 10*8+7 = 87).
            m_iconSlotAry = new HUDCtrlMiniMapIconSlot[(System.Enum.GetValues(typeof(eArea)).Length+1) * (SUB_AREA_NUM_MAX_IN_MINI_MAP_DATA+1)];
        }

        int mapId = MapManager.GetInstance().GetMapID();

        var flonCharController = (CharManager.GetInstance().Get(PlayerController.GetInstance().GetCharID()));

        if(flonCharController != null)
        {
            var flonPos = flonCharController.GetPos();

            MapRegion.hitResult hr = findAreaFromMap(mapId, flonPos);
            // The player icon is added only for a real hit, so the default ranch_W miss does not
            // put the player in ranch_W.
            if(hr.m_certainty || hr.m_weight >= 0)
            {
                int charDefId = HUDIdResidentPlayer.getPlayerCharDefineId();
                    setupCharaIcon(charDefId, hr);
            }
        }

        var allChara = g_db.CharDefine;
        int charaNum = allChara.GetSize();
        for(int i = 0; i < charaNum; ++i)
        {
            // Only CharDefine entries with isAct equal to 1 are considered; the loop index is used
            // as the character define ID.
            if(allChara[i].isAct != 1)
            {
                continue;
            }

            MapRegion.hitResult hr = getNPCPos(i);
            // The same hit test as in setupCharaIcon, done here so that characters without a
            // position are skipped early.
            if(hr.m_certainty==false && hr.m_weight<0)
            {
                continue;
            }

            setupCharaIcon(i, hr);
        }
    }

    /// <summary>
    /// Adds a character to the slot named by the hit result, creating that slot's control on first
    /// use; characters that land in the same slot share one control.
    /// </summary>
    private void setupCharaIcon(int in_charDefId, MapRegion.hitResult in_hr)
    {
        if(in_hr.m_certainty==false && in_hr.m_weight<0)
        {
            return;
        }

        // Guards against slot indices beyond the array, such as a MiniMapData row above the range
        // the array was sized for.
        if(m_iconSlotAry.Length <= in_hr.m_iconSlotIdx)
        {
            return;
        }

        // Creating the control lazily means only slots that hold at least one character exist in
        // the scene.
        if(m_iconSlotAry[in_hr.m_iconSlotIdx]==null)
        {
            var ctrlGO = Object.Instantiate<GameObject>(m_prefabCtrlIconSlot,Vector3.zero,Quaternion.identity);
            var ctrl = ctrlGO.GetComponent<RectTransform>();
            ctrl.SetParent(m_baseIconSlot.transform,false);
            // The slot index is unpacked back into a row and sub-area so the icon sits at the
            // table position for that exact slot.
            var pos = getIconSlotPosition(getMiniMapDataIdxFromIconSlotIdx(in_hr.m_iconSlotIdx),getSubAreaIdxFromIconSlotIdx(in_hr.m_iconSlotIdx) );
            ctrl.localPosition = pos;

            //保険（ここ、尻尾はenableにした後に適用しないとバグったのでこうした）
            ctrl.localScale = Vector3.one;
            ctrl.localRotation = Quaternion.identity;

            m_iconSlotAry[in_hr.m_iconSlotIdx] = ctrlGO.GetComponent<HUDCtrlMiniMapIconSlot>();
        }

        // A slot may receive several characters; each call adds one more ID to the same control.
        m_iconSlotAry[in_hr.m_iconSlotIdx].addChara(in_charDefId);
    }

    /// <summary>
    /// Scales the target so it still fills the screen when the screen is narrower than the canvas
    /// reference aspect, and divides out the HUD root's own local scale.
    /// </summary>
    protected override void AwakeImpl()
    {
        if(m_rtScaleOverScreen!=null)
        {
            float unscaleX = 1.0f;
            float unscaleY = 1.0f;
            {
                //基準サイズが設定されているので、それに半押しする
                var hudManager = HUDManager.GetInstance();
                var hudManRt = hudManager.gameObject.GetComponent<RectTransform>();
                // Taking the reciprocal cancels the HUD root scale; for example, a root scale of
                // 0.5 gives 2.
                unscaleX = 1.0f / hudManRt.localScale.x;
                unscaleY = 1.0f / hudManRt.localScale.y;
            }

            //アスペクト無視分をケア
            float scrAspect = (float)Screen.width /(float)Screen.height;
            var canvas = HUDManager.GetInstance().getCanvas();
            if(canvas != null)
            {
                var cs = canvas.gameObject.GetComponent<UnityEngine.UI.CanvasScaler>();
                if(cs != null)
                {
                    float refAspect = cs.referenceResolution.x / cs.referenceResolution.y;
                    // Only narrower screens are handled; when the screen aspect is equal to or
                    // wider than the reference, the scale stays as authored.
                    if(scrAspect < refAspect)
                    {
                        // For example, a 16:9 reference (1.778) on a 4:3 screen (1.333) gives
                        // 1.333, and with a root scale of 0.5 the final scale becomes 2.667.
                        float scale = refAspect / scrAspect;
                        m_rtScaleOverScreen.localScale = new Vector3( scale * unscaleX, scale * unscaleY, 1.0f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns false, without touching focus, when the area has no button, so callers play no
    /// select sound in that case.
    /// </summary>
    private bool setFocusToButton(eArea in_area)
    {
        var button = getButton(in_area);
        if(button != null)
        {
            var hudManager = HUDManager.GetInstance();

            hudManager.SetFocusControl(button.gameObject);
            return true;
        }
        return false;
    }

    /// <summary>
    /// False until a baseline mouse position has been recorded; it is cleared by setup and during
    /// pause.
    /// </summary>
    private bool m_getFirstMousePos = false;
    /// <summary>
    /// The position where the mouse was last sampled; movement is measured from this point.
    /// </summary>
    private Vector2 m_lastMousePosInArea = Vector2.zero;

    /// <summary>
    /// Moves button focus to the area under the mouse, but only after the mouse moves more than
    /// about 17 pixels from its last sampled point, so a resting mouse does not override keyboard
    /// or pad focus.
    /// </summary>
    private void updateMousePosToFocus()
    {
        if(Input.mousePresent)
        {
            // While paused, only the baseline flag is cleared, so the first sample after resuming
            // records a position without moving focus.
            if(m_isPause==true)
            {
                //ここでチェック入れても戻らないので、入れ直すためのフラグをクリアする
                m_getFirstMousePos = false;
                return;
            }
            Vector2 cursorPos = Input.mousePosition;
            // 300 is a squared distance, so moves up to about 17.3 pixels are ignored.
            bool skipCheck = (cursorPos - m_lastMousePosInArea).sqrMagnitude <= 300;
            if( (m_getFirstMousePos ==true) && (skipCheck==true))
            {
                return;
            }
            // The first sample only records the baseline; hit testing starts from the second
            // sample that moves far enough.
            if(m_getFirstMousePos)
            {
                eArea hitArea = getHitArea(cursorPos,m_lastFocusArea);
                if(hitArea != m_lastFocusArea)
                {
                    if(setFocusToButton(hitArea))
                    {
                            HUDManager.PlaySESelect();
                    }
                }
            }
            // The baseline updates after every real move, so the next threshold is measured from
            // here.
            m_lastMousePosInArea = cursorPos;
            m_getFirstMousePos = true;
        }
    }

    /// <summary>
    /// Reads the HUD's focused control and, if it is one of the area buttons, makes that area
    /// current and refreshes the name and cursor only when the area changed.
    /// </summary>
    private void updateAreaByFocus()
    {
        var hudManager = HUDManager.GetInstance();

        GameObject focusedGO = hudManager.GetFocusedControl();
        bool chg = false;
        if(focusedGO != null)
        {
            var button = focusedGO.GetComponent<Button>();
            if(button!=null)
            {
                
                // Focus on a non-area button returns the current area, so no change happens.
                eArea area = getAreaFromButton(button,m_lastFocusArea);
                if(area != m_lastFocusArea)
                {
                    m_lastFocusArea = area;
                    chg = true;
                }
            }
        }

        if(chg)
        {
            setAreaName(m_lastFocusArea);
            setCursor(m_lastFocusArea);
        }
    }

    /// <summary>
    /// Tracking runs after the base update; focus from the mouse is applied first so
    /// updateAreaByFocus sees it in the same frame.
    /// </summary>
    protected override void updateValueImpl(HUDCtrlValue in_value, bool is_dirty)
    {
        base.updateValueImpl(in_value, is_dirty);

        // While the confirm dialog is open, the map neither follows the mouse nor reacts to focus
        // changes.
        if(m_nowConfirmMapJump)
        {
            return;
        }

        updateMousePosToFocus();
        updateAreaByFocus();
    }

    /// <summary>
    /// A character is placed only after its picturebook flag is set and a schedule exists; its map
    /// ID and start position are resolved through the same region search as the player.
    /// </summary>
    private MapRegion.hitResult getNPCPos(int in_charDefineId)
    {
        //図鑑登録するまではアイコン非表示
        if(SaveDataManager.GetInstance().GetSaveData().m_flagData.GetFlag(g_db.CharDefine[in_charDefineId].picturebook_flag) != 0)
        {
            // The schedule's start position is used rather than a live character position.
            CharScheduleDay schedule = GameTask.GetInstance().GetCharScheduler().GetSchedule(in_charDefineId);
            if(schedule!=null)
            {
                int mapId = schedule.mapID;
                Vector2 mapPos = schedule.startPos;
                return findAreaFromMap(mapId, mapPos);
            }
        }
        // Characters that are not yet registered or have no schedule get the shared miss with slot
        // -1 and are skipped by the caller.
        if(m_notHitResult==null)
        {
            m_notHitResult = MapRegion.hitResult.createCandidate(eArea.ranch_W, -1, -1);
        }
        return m_notHitResult;
    }

    /// <summary>
    /// The base cancel handling runs first, then the area buttons are disabled.
    /// </summary>
    public override void OnCancelButton()
    {
        base.OnCancelButton();

        setAllButtonToDisable();
    }

    /// <summary>
    /// Unity calls this on focus changes; losing focus pauses the mouse tracking.
    /// </summary>
    private void OnApplicationFocus(bool in_hasFocus)
    {
        m_isPause = !in_hasFocus;
    }
    
    private void OnApplicationPause(bool in_pauseStatus)
    {
        m_isPause = in_pauseStatus;
    }

    /// <summary>
    /// An area can be jumped to only if it is opened and the optional host callback does not return
    /// false.
    /// </summary>
    private bool isAbleMapJump(eArea in_area)
    {
        if(isOpened(in_area)==false)
        {
            return false;
        }

        //このチェック結果で再試行が入ることがあるけれど、結局確定はしないのでゲーム進行中に切り替わるような条件にはしない（16/10下旬）
        if(m_diParams!=null)
        {
            if(m_diParams.m_enableMapJump!=null)
            {
                // The callback result is not cached, so its answer can differ between presses.
                if(m_diParams.m_enableMapJump(in_area)==false)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Entry point for every area button; it opens the confirm dialog only for jumpable areas that
    /// have a MiniMapData row, after freezing animation and input.
    /// </summary>
    private void OnButtonArea(eArea in_area)
    {
        if(isAbleMapJump(in_area))
        {
            int miniMapDataIdx = getMiniMapDataIndex(in_area);
            if(miniMapDataIdx!=0)
            {
                animationStop();
                // Input is stopped before the dialog opens; it is resumed in OnDlgMapJumpConfirm
                // only on the no or cancel path.
                stopInput();
                m_confirmMapJumpArea = in_area;
                string[] sa = new[] { "MAP_JUMP_CONFIRM" };
                // Set before the dialog opens so that updateValueImpl stops tracking focus at
                // once.
                m_nowConfirmMapJump = true;
                HUDManager.GetInstance().dlgWinLActive(HUDWndDlgWinL.eMode.yesNoDefNo, sa, OnDlgMapJumpConfirm);
            }
        }
    }

    /// <summary>
    /// Handles the dialog result: a decided yes produces the jump result and closes the window, and
    /// anything else restores input and animation.
    /// </summary>
    private void OnDlgMapJumpConfirm(HUDRsltWnd in_result)
    {
        // Cleared on every outcome so that tracking resumes, although after a yes the window
        // closes anyway.
        m_nowConfirmMapJump = false;
        if(in_result.m_finishStatus == HUDRsltWnd.eFinishStatus.decide)
        {
            var rw = (HUDRsltWndDlgWinL)in_result;
            if(rw.m_selected == HUDRsltWndDlgWinL.eSelected.yes)
            {
                int miniMapDataIdx = getMiniMapDataIndex(m_confirmMapJumpArea);
                IVec2 pos = new IVec2(g_db.MiniMapData[miniMapDataIdx].jump_posx
                                     ,g_db.MiniMapData[miniMapDataIdx].jump_posy);
                // The jump target comes from the confirmed area's row: its map ID, its jump
                // coordinates, and a front-facing direction.
                var result = HUDRsltWndMiniMap.create(g_db.MiniMapData[miniMapDataIdx].mapId,pos,BlgCharController.CharDirection.front);
                
                if(m_diParams!=null)
                {
                    if(m_diParams.m_executeMapJump!=null)
                    {
                        m_diParams.m_executeMapJump(result);
                    }
                }

                // Closing with the result hands it to whoever opened the window; the early return
                // skips resuming input on a window that is closing.
                closeHUD(false, result);
                return;
            }
        }
        // The no or cancel path re-enables input before restarting the frozen animations.
        resumeInput(true);
        animationResume();
    }

    
    /// <summary>
    /// Turns a decided result into a GameTask map jump and returns true; any other finish status
    /// returns false and does nothing. It assumes a decided result is an HUDRsltWndMiniMap.
    /// </summary>
    public static bool mapjumpHelper(HUDRsltWnd in_result)
    {
        if(in_result.m_finishStatus == HUDRsltWnd.eFinishStatus.decide)
        {
            // The cast throws if a decided result of another type is passed in.
            var rtw = (HUDRsltWndMiniMap)in_result;
            MapJumpTable table = new MapJumpTable();
            table.mapID = rtw.m_mapInfoId;
            table.pos = rtw.m_pos;
            table.dir = rtw.m_dir;
            GameTask.GetInstance().MapJump(table, null, true, 0);
            return true;
        }
        return false;
    }

    protected override bool enableReceiveInputImpl()
    {
        return true;
    }

    /// <summary>
    /// Consumes the MapMenu trigger and presses the cancel shortcut button, so the same key that
    /// opens the map also closes it.
    /// </summary>
    protected override bool receiveInputImpl(HUDInputSwitcher.UseResponse response, HUDInputSwitcher.InputState in_state)
    {
        //ここにきたということはメニュー（ここでいうと地図）が開いていない状態
        if(in_state.getButtonState(InputController.ButtonType.MapMenu).m_trigger)
        {
            response.useButton(InputController.ButtonType.MapMenu);

            clickButton(m_shortcutButtonCancel);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Public handlers wired to each area's Button; each one forwards to OnButtonArea with its
    /// fixed area.
    /// </summary>
    public void OnButtonRanch_W()
    {
        OnButtonArea(eArea.ranch_W);
    }

    public void OnButtonRanch_E()
    {
        OnButtonArea(eArea.ranch_E);
    }

    public void OnButtonRanch_S()
    {
        OnButtonArea(eArea.ranch_S);
    }


    public void OnButtonTown()
    {
        OnButtonArea(eArea.town);
    }


    public void OnButtonBeach_W()
    {
        OnButtonArea(eArea.beach_W);
    }
    public void OnButtonBeach_C()
    {
        OnButtonArea(eArea.beach_C);
    }
    public void OnButtonBeach_E()
    {
        OnButtonArea(eArea.beach_E);
    }

    public void OnButtonGround()
    {
        OnButtonArea(eArea.ground);
    }


    public void OnButtonLighthouse()
    {
        OnButtonArea(eArea.lighthouse);
    }

    public void OnButtonMountain()
    {
        OnButtonArea(eArea.mountain);
    }

}
