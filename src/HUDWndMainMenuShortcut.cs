/*
 * Runs a field HUD shortcut panel that opens and closes, launches the minimap, quest list or main
 * menu, and ties a zoom slider to the input controller's zoom ratio. setup stores optional
 * callbacks in m_diParams, and every reader checks it for null, so a missing value means no
 * restriction. StartImpl starts the panel closed with its controls disabled. UpdateImpl runs every
 * frame: while open it refreshes buttons and zoom, and while closed it plays "execHideAll" when
 * the field is not usable, then "execHide" once opening becomes possible again. Each shortcut
 * closes the panel and calls stopInput, and its finish callback calls resumeInput.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDWndMainMenuShortcut : HUDWndValueBase
{
    /// <summary>
    /// Returns whether the panel may open; when it is false, UpdateImpl also hides the closed panel
    /// entirely.
    /// </summary>
    public delegate bool DIEnableOpenDelegate();

    /// <summary>
    /// Both fields may be null, and each reader treats null as "allowed".
    /// </summary>
    public class DIParams
    {
        public DIEnableOpenDelegate m_enableOpen;
        public HUDWndMainMenu.DIParams m_mainMenuDIParams;

        public DIParams()
        {
        }

        /// <summary>
        /// Both callbacks null: opening is never vetoed and the minimap counts as available.
        /// </summary>
        public static DIParams create()
        {
            return create(null, null);
        }

        public static DIParams create(DIEnableOpenDelegate in_enableOpen, HUDWndMainMenu.DIParams in_mainMenuDIParams)
        {
            DIParams instance = new DIParams();
            instance.m_enableOpen = in_enableOpen;
            instance.m_mainMenuDIParams = in_mainMenuDIParams;
            return instance;
        }
    }

	#region SerializeField
    /// <summary>
    /// Every element is switched together by enableModableButton, so these controls only work while
    /// the panel is open.
    /// </summary>
    [SerializeField]
    [Tooltip("開かれてない限り無効になるコントロール一覧")]
    Selectable[] m_modableControlArray;

    [SerializeField]
    [Tooltip("ズームイン/アウトのスライダー")]
    private Slider m_zoomSlider;

    [SerializeField]
    [Tooltip("ズームインのボタン")]
    private Button m_buttonZoomIn;

    [SerializeField]
    [Tooltip("ズームアウトのボタン")]
    private Button m_buttonZoomOut;

    [SerializeField]
    [Tooltip("開き、閉じボタン")]
    private Button m_buttonShowHide;

    [SerializeField]
    [Tooltip("E3のdefaultフォーカス用のメニューボタン")]
    private Button m_buttonE3DefaultFocus;

    [SerializeField]
    [Tooltip("マップボタン")]
    private Button m_buttonMiniMap;

    [SerializeField]
    [Tooltip("クエスト確認ボタン")]
    private Button m_buttonQuest;

    [SerializeField]
    [Tooltip("メインメニューボタン")]
    private Button m_buttonMainMenu;
    #endregion

    #region private member
    /// <summary>
    /// panelShow and panelHide check this flag first, so a repeated show or hide call does nothing.
    /// </summary>
    private bool m_open;
    /// <summary>
    /// True once an "execHideAll" trigger was accepted; it stops UpdateImpl from re-triggering
    /// every frame and marks when restoring is needed.
    /// </summary>
    private bool m_hideAll;
    private DIParams m_diParams;
    /// <summary>
    /// Change in slider rate per zoom click, e.g. a rate of 0.50 becomes 0.49 on zoom in.
    /// </summary>
    private const float ZOOM_MOVE_RATE_BY_ONE_CLICK = 0.01f;
    /// <summary>
    /// Mirrors the last enableModableButton argument; updateButtonsAvailable reads it, so the
    /// minimap, quest and menu buttons stay disabled while the panel is closed.
    /// </summary>
    private bool m_enableModableButton;
    #endregion

    #region Public Method
    public void setup( DIParams in_diParams )
    {
        m_diParams = in_diParams;
    }
    #endregion

    #region HUDWndValueBase method
    /// <summary>
    /// 初期化する前にコールされる
    /// </summary>
    protected override void StartImpl()
    {
        base.StartImpl();
        m_open = false;
        m_hideAll = false;
        m_enableModableButton = false;

        HUDManager.GetInstance().SetFocusControl( m_buttonE3DefaultFocus.gameObject );

        // The order matters: the controls are disabled first, so updateButtonsAvailable below sees
        // the flag as false and disables all three shortcut buttons.
        enableModableButton( false );
        // Pulls the slider position from the current zoom ratio, inverted by
        // fieldCameraZoomRange_Get.
        zoomSliderRateSet( fieldCameraZoomRange_Get() );
        updateButtonsAvailable();
    }
    #endregion

    public void enableModableButton( bool in_enable )
    {
        foreach ( Selectable obj in m_modableControlArray )
        {
            obj.interactable = in_enable;
        }
        m_enableModableButton = in_enable;
    }

    /// <summary>
	/// パネルを隠す
	/// </summary>
	private void panelHide()
    {
        if ( m_open )
        {
            // The controls are disabled only if the animator accepts the trigger, but m_open and
            // input occupancy are cleared either way.
            resetAnimatorTriggerAll();
            if ( setAnimatorTrigger( "execHide" ) )
            {
                enableModableButton( false );
            }
            m_open = false;

            HUDManager.GetInstance().inputFocusSetOccupy( this, false );
        }
    }

    /// <summary>
    /// パネルを表示する
    /// </summary>
    private void panelShow()
    {
        if ( !m_open )
        {
            // Input is occupied before the open animation starts; the shortcut handlers test
            // inputFocusIsTopLevelOccupy(this) to skip their gating while this holds.
            HUDManager.GetInstance().inputFocusSetOccupy( this, true );

            resetAnimatorTriggerAll();
            if ( setAnimatorTrigger( "execOpen" ) )
            {
                enableModableButton( true );
            }
            m_open = true;

            if ( m_buttonMainMenu != null )
            {
                HUDManager.GetInstance().SetFocusControl( m_buttonMainMenu.gameObject );
            }
        }
    }

    /// <summary>
    /// All four must hold: no window occupies input, no level pop is pending, no script runs, and
    /// the input level is Field.
    /// </summary>
    private bool isOpenButtonClicable()
    {
        if ( HUDManager.GetInstance().isOccupyInput() )
        {
            return false;
        }

        InputController ic = InputController.GetInstance();
        if ( ic.IsStackedLevelPopRequest() )
        {
            return false;
        }

        if ( HUDManager.isScriptActive() )
        {
            return false;
        }

        if ( !ic.IsCheckLevel( InputController.Level.Field ) )
        {
            return false;
        }

        return true;
    }

    public void OnButtonMap()
    {
        HUDManager hudm = HUDManager.GetInstance();
        // If this panel is not the top occupant (for example a closed panel reached by the MapMenu
        // key), the occupancy, script and shortcut checks must pass first.
        if ( !hudm.inputFocusIsTopLevelOccupy( this ) )
        {
            Debug.Log( "REACHED" );
            if ( hudm.isOccupyInput() )
            {
                return;
            }

            if ( HUDManager.isScriptActive() )
            {
                return;
            }

            if ( !HUDManager.isAbleToUseFieldShortcut() )
            {
                return;
            }
        }

        // The panel closes and input stops before the minimap opens; OnMiniMapExit resumes input.
        panelHide();
        stopInput();

        HUDWndMiniMap.eArea area = HUDWndMiniMap.getPlayerCurrentArea();
        HUDWndMiniMap.DIParams d = null;
        // The minimap parameters come from the main menu parameters only when both levels exist;
        // otherwise the minimap gets null.
        if ( !object.ReferenceEquals( m_diParams, null ) && !object.ReferenceEquals( m_diParams.m_mainMenuDIParams, null ) )
        {
            d = m_diParams.m_mainMenuDIParams.m_miniMapDIParams;
        }
        HUDManager.GetInstance().miniMapActive( area, d, new HUDWndBase.FinishDelegate( OnMiniMapExit ) );
    }

    /// <summary>
    /// The window result is ignored; only input is resumed.
    /// </summary>
    void OnMiniMapExit( HUDRsltWnd in_result )
    {
        resumeInput( true );
    }

    public void OnButtonQuest()
    {
        HUDManager hudm = HUDManager.GetInstance();
        if ( !hudm.inputFocusIsTopLevelOccupy( this ) )
        {
            if ( hudm.isOccupyInput() )
            {
                return;
            }

            if ( HUDManager.isScriptActive() )
            {
                return;
            }

            if ( !HUDManager.isAbleToUseFieldShortcut() )
            {
                return;
            }
        }

        // Same gating and close sequence as OnButtonMap, then the quest list opens.
        panelHide();
        stopInput();
        HUDManager.GetInstance().questListActive( new HUDWndBase.FinishDelegate( OnQuestExit ) );
    }

    void OnQuestExit( HUDRsltWnd in_result )
    {
        resumeInput( true );
    }

    public void OnButtonMenu()
    {
        HUDManager hudm = HUDManager.GetInstance();
        if ( !hudm.inputFocusIsTopLevelOccupy( this ) )
        {
            if ( hudm.isOccupyInput() )
            {
                return;
            }

            if ( HUDManager.isScriptActive() )
            {
                return;
            }

            if ( !HUDManager.isAbleToUseFieldShortcut() )
            {
                return;
            }
        }

        panelHide();
        stopInput();

        // Passes the main menu parameters, or null when setup was never given any.
        HUDWndMainMenu.DIParams d = object.ReferenceEquals( m_diParams, null ) ? null : m_diParams.m_mainMenuDIParams;
        HUDManager.GetInstance().mainMenuActive( d, new HUDWndBase.FinishDelegate( OnMenuExit ) );
    }

    void OnMenuExit( HUDRsltWnd in_result )
    {
        resumeInput( true );
        // Unlike the other exit callbacks, this also marks the value dirty.
        setValueDirty();
    }

    protected override bool enableReceiveInputImpl()
    {
        return true;
    }

    protected override bool receiveInputImpl( HUDInputSwitcher.UseResponse io_response, HUDInputSwitcher.InputState in_state )
    {
        // While open, only Cancel is handled: it acts like clicking the show/hide button, which
        // closes the panel, and the button press is consumed.
        if ( m_open )
        {
            if ( in_state.getButtonState( InputController.ButtonType.Cancel ).m_trigger )
            {
                clickButton( m_buttonShowHide );
                io_response.useButton( InputController.ButtonType.Cancel );
                return true;
            }
            return false;
        }

        if ( in_state.getButtonState( InputController.ButtonType.MapMenu ).m_trigger )
        {
            // A null at any level counts as enabled; the minimap opens unless m_enableMiniMap
            // exists and returns false.
            if ( object.ReferenceEquals( m_diParams, null ) || object.ReferenceEquals( m_diParams.m_mainMenuDIParams, null ) || object.ReferenceEquals( m_diParams.m_mainMenuDIParams.m_enableMiniMap, null ) || m_diParams.m_mainMenuDIParams.m_enableMiniMap() )
            {
                OnButtonMap();
            }
        }
        else if ( in_state.getButtonState( InputController.ButtonType.QuestMenu ).m_trigger )
        {
            OnButtonQuest();
        }

        // The closed branch reports the input as unused, even when it opened a window.
        return false;
    }

    public void OnButtonZoomIn()
    {
        // Zoom in lowers the slider rate; since the stored ratio is 1 - rate, the controller ratio
        // rises by 0.01. For example, rate 0.005 becomes -0.005, is clamped to 0, and
        // SetZoomRatio(1.0) is called.
        float ratio = zoomSliderRateGet();
        ratio -= ZOOM_MOVE_RATE_BY_ONE_CLICK;
        float clampedRatio = Mathf.Clamp( ratio, 0.0f, 1.0f );
        zoomSliderRateSet( clampedRatio );
        fieldCameraZoomRange_Set( clampedRatio );

        if ( m_zoomSlider != null )
        {
            HUDManager.GetInstance().SetFocusControl( m_zoomSlider.gameObject );
        }
    }

    public void OnButtonZoomOut()
    {
        float ratio = zoomSliderRateGet();
        ratio += ZOOM_MOVE_RATE_BY_ONE_CLICK;
        float clampedRatio = Mathf.Clamp( ratio, 0.0f, 1.0f );
        zoomSliderRateSet( clampedRatio );
        fieldCameraZoomRange_Set( clampedRatio );

        if ( m_zoomSlider != null )
        {
            HUDManager.GetInstance().SetFocusControl( m_zoomSlider.gameObject );
        }
    }

    public void OnValueChangeZoom()
    {
        // The slider rate goes straight to the controller; zoomSliderRateGet already clamps it to
        // 0..1.
        float ratio = zoomSliderRateGet();
        fieldCameraZoomRange_Set( ratio );
    }

    public void OnButtonShowHide()
    {
        // The checks run in order: the panel has started, is not closing, and this window can take
        // input.
        if ( !isStarted() )
        {
            return;
        }
        if ( isClosing() )
        {
            return;
        }

        if ( !HUDManager.isInputable( this ) )
        {
            return;
        }

        if ( m_open )
        {
            panelHide();
            HUDManager.PlaySEClose();
        }
        else
        {
            if ( !isOpenButtonClicable() )
            {
                return;
            }

            if ( !object.ReferenceEquals( m_diParams, null ) && !object.ReferenceEquals( m_diParams.m_enableOpen, null ) )
            {
                if ( !m_diParams.m_enableOpen() )
                {
                    return;
                }
            }

            // The script and field-shortcut checks also gate opening here, after the enableOpen
            // veto.
            if ( !HUDManager.isScriptActive() && HUDManager.isAbleToUseFieldShortcut() )
            {
                panelShow();
                HUDManager.PlaySEOpen();
            }
        }
    }

    void zoomSliderRateSet( float in_rate )
    {
        if ( m_zoomSlider != null )
        {
            // Maps a 0..1 rate onto the slider range, e.g. min 0, max 2, rate 0.25 gives 0.5.
            m_zoomSlider.value = in_rate * ( m_zoomSlider.maxValue - m_zoomSlider.minValue ) + m_zoomSlider.minValue;
        }
    }

    float zoomSliderRateGet()
    {
        if ( m_zoomSlider != null )
        {
            // Inverse of zoomSliderRateSet; without a slider the method returns the midpoint 0.5.
            float ratio = ( m_zoomSlider.value - m_zoomSlider.minValue ) / ( m_zoomSlider.maxValue - m_zoomSlider.minValue );
            return Mathf.Clamp( ratio, 0.0f, 1.0f );
        }
        return 0.5f;
    }

    private float fieldCameraZoomRange_Get()
    {
        // Inverted, so slider rate 0 means controller zoom ratio 1.
        return 1.0f - InputController.GetInstance().GetZoomRatio();
    }

    protected override void UpdateImpl()
    {
        base.UpdateImpl();

		if ( m_open )
		{
			// While a script runs, "execHideAll" is retried every frame until the animator accepts
			// it; m_open stays true.
			if( HUDManager.isScriptActive() )
			{
				if( !m_hideAll )
				{
					resetAnimatorTriggerAll();
					if( setAnimatorTrigger( "execHideAll" ) )
					{
						m_hideAll = true;
					}
				}
			}
			else
			{
				// Each open frame re-syncs the slider to the controller zoom and enables the zoom
				// controls only when IsPinchi reports true.
				updateButtonsAvailable();
				zoomSliderRateSet( fieldCameraZoomRange_Get() );
				bool canZoom = InputController.GetInstance().IsPinchi();
				if( m_zoomSlider != null )
				{
					m_zoomSlider.interactable = canZoom;
				}
				if( m_buttonZoomIn != null )
				{
					m_buttonZoomIn.interactable = canZoom;
				}
				if( m_buttonZoomOut != null )
				{
					m_buttonZoomOut.interactable = canZoom;
				}
				setValueDirty();
			}
        }
		else
		{
			HUDManager hudm = HUDManager.GetInstance();
			if( !m_hideAll )
			{
				bool needHide = false;
				// Hide if another window holds input focus, or, with no occupant, if the level is
				// not Field and no level pop is pending.
				if( hudm.isOccupyInput() )
				{
					if( !hudm.inputFocusIsTopLevelOccupy( this ) )
					{
						needHide = true;
					}
				}
				else
				{
					InputController ic = InputController.GetInstance();
					if( !ic.IsStackedLevelPopRequest() && !ic.IsCheckLevel( InputController.Level.Field ) )
					{
						needHide = true;
					}
                }

				if( !needHide )
				{
					// An enableOpen veto also hides the closed panel.
					if( !object.ReferenceEquals( m_diParams, null ) && !object.ReferenceEquals( m_diParams.m_enableOpen, null ) )
					{
						if( !m_diParams.m_enableOpen() )
						{
							needHide = true;
						}
					}
				}

				if( needHide )
				{
					resetAnimatorTriggerAll();
					if( setAnimatorTrigger( "execHideAll" ) )
					{
						m_hideAll = true;
					}
				}
			}
			else if( isOpenButtonClicable() )
			{
				if( !object.ReferenceEquals( m_diParams, null ) && !object.ReferenceEquals( m_diParams.m_enableOpen, null ) )
				{
					if( !m_diParams.m_enableOpen() )
					{
						// While vetoed, the panel stays fully hidden and m_hideAll stays true.
						return;
					}
				}

				setValueDirty();

				GameObject focused = hudm.GetFocusedControl();
				bool needReFocusing = false;
				// Refocus if nothing has focus, or if the focus is inside this panel on a missing
				// or non-interactable Selectable; focus outside the panel is left alone.
				if( focused != null )
				{
					if( HUDManager.isChildGameObject( base.gameObject, focused ) )
					{
						Selectable sel = focused.GetComponent<Selectable>();
						if( sel == null || !sel.interactable )
						{
							needReFocusing = true;
						}
					}
				}
				else
				{
					needReFocusing = true;
				}

				if( needReFocusing )
				{
					hudm.SetFocusControl( m_buttonMainMenu.gameObject );
				}

				resetAnimatorTriggerAll();
				// m_hideAll is cleared only when "execHide" is accepted, so a rejected trigger is
				// retried next frame.
				if( setAnimatorTrigger( "execHide" ) )
				{
					m_hideAll = false;
				}
			}
		}
    }

    void fieldCameraZoomRange_Set( float in_rate )
    {
        // Stores the inverse of the slider rate, matching fieldCameraZoomRange_Get.
        InputController.GetInstance().SetZoomRatio( 1.0f - in_rate );
    }

    private void updateButtonsAvailable()
    {
        bool miniMapAvailable, questIconAvailable, mainMenuAvailable;
        // While the modable controls are off, all three buttons are disabled; otherwise all are
        // enabled, except the minimap when m_enableMiniMap exists and returns false.
        if ( m_enableModableButton )
        {
            if ( object.ReferenceEquals( m_diParams, null ) )
            {
                miniMapAvailable = true;
                questIconAvailable = true;
                mainMenuAvailable = true;
            }
            else
            {
                if ( !object.ReferenceEquals( m_diParams.m_mainMenuDIParams, null ) && !object.ReferenceEquals( m_diParams.m_mainMenuDIParams.m_enableMiniMap, null ) && !m_diParams.m_mainMenuDIParams.m_enableMiniMap() )
                {
                    miniMapAvailable = false;
                }
                else
                {
                    miniMapAvailable = true;
                }
                questIconAvailable = true;
                mainMenuAvailable = true;
            }
        }
        else
        {
            miniMapAvailable = false;
            questIconAvailable = false;
            mainMenuAvailable = false;
        }

        if ( m_buttonMiniMap != null )
        {
            m_buttonMiniMap.interactable = miniMapAvailable;
        }
        if ( m_buttonQuest != null )
        {
            m_buttonQuest.interactable = questIconAvailable;
        }
        if ( m_buttonMainMenu != null )
        {
            m_buttonMainMenu.interactable = mainMenuAvailable;
        }
    }
}
