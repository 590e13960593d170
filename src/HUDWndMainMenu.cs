/*
 * Main menu window: a scroll list on the same GameObject offers bag, picture book, NPC, quest,
 * map, animal, option, save/load, credit and return-to-title entries. setup stores DIParams, whose
 * delegates decide whether the credit and mini map entries appear and whose nested parameters go
 * to the bag, mini map and save/load windows. Choosing a submenu hides this window and opens that
 * submenu through HUDManager. Its exit callback either shows the menu again or closes the menu
 * with the submenu's result: a decided bag or map result, or a save/load shutdown. Returning to
 * title confirms with a dialog, then fades out and loads the MainMenu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Xml.Serialization;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// メインメニュー
/// </summary>
public class HUDWndMainMenu : HUDWndValueBase, HUDCtrlScrollList.IScrollListHandler
{
    /// <summary>クレジット入力有効コールバック</summary>
    public delegate bool DIEnableCreditDelegate();

    /// <summary>ミニマップ入力有効コールバック</summary>
    public delegate bool DIEnableMiniMapDelegate();

    /// <summary>クレジット入力有効設定</summary>
    [SerializeField, Tooltip("クレジットのボタン")]
    private Button m_buttonCredit;

    /// <summary>スクロールリスト</summary>
    private HUDCtrlScrollList m_scrollList;

    /// <summary>次にタイトルへ切り替えるか</summary>
    private bool m_changingToTitle;

    /// <summary>DIパラメータ</summary>
    private DIParams m_diParams;

    /// <summary>隠す処理中</summary>
    private bool m_nowHiding;

    /// <summary>初回リスト更新用フラグ</summary>
    private bool m_updateValueAtFirst = true;

    /// <summary>DIパラメータクラス</summary>
    public class DIParams
    {
        /// <summary>クレジット入力有効コールバック</summary>
        public DIEnableCreditDelegate m_enableCredit;

        /// <summary>ミニマップ入力有効コールバック</summary>
        public DIEnableMiniMapDelegate m_enableMiniMap;

        /// <summary>ロードセーブ入力有効コールバック</summary>
        public HUDWndLoadSave.DIEnableSaveDelegate m_enableSave;

        /// <summary>アイテムパラメータ</summary>
        public HUDWndBagList.DIParams m_bagListDIParams;

        /// <summary>ミニマップパラメータ</summary>
        public HUDWndMiniMap.DIParams m_miniMapDIParams;

        /// <summary>生成</summary>
        public static DIParams create()
        {
            // All five fields are null. UpdateImpl then treats credit and mini map as enabled, and
            // the bag and mini map windows receive null parameters.
            return create(null, null, null,null,null);
        }

        /// <summary>生成</summary>
        /// <param name="in_enableCredit">クレジット入力有効コールバック</param>
        /// <param name="in_enableMiniMap">ミニマップ入力有効コールバック</param>
        /// <param name="in_enableSave">ロードセーブ入力有効コールバック</param>
        /// <param name="in_bagListDIParams">アイテム用パラメータ</param>
        /// <param name="in_miniMapDIParams">ミニマップパラメータ</param>
        public static DIParams create(
            DIEnableCreditDelegate in_enableCredit,
            DIEnableMiniMapDelegate in_enableMiniMap,
            HUDWndLoadSave.DIEnableSaveDelegate in_enableSave,
            HUDWndBagList.DIParams in_bagListDIParams,
            HUDWndMiniMap.DIParams in_miniMapDIParams)
        {
            // Any argument may be null; a null delegate is read as enabled both by UpdateImpl and
            // by HUDWndLoadSave.setup.
            return new DIParams()
            {
                m_enableCredit        = in_enableCredit,
                m_enableMiniMap       = in_enableMiniMap,
                m_enableSave          = in_enableSave,
                m_bagListDIParams     = in_bagListDIParams,
                m_miniMapDIParams     = in_miniMapDIParams
            };
        }
    }

    /*
     * MonobehabiourImplの実装
     */
    
    /// <summary>初期生成時に呼ばれる</summary>
    protected override void AwakeImpl()
    {
        // The scroll list must sit on this same GameObject. It is set up as the main menu list
        // with subId 0, and this object is its event receiver.
        HUDCtrlScrollList scroll = base.gameObject.GetComponent<HUDCtrlScrollList>();
        scroll.setup(HUDCtrlScrollList.eListType.mainMenu, 0);
        scroll.setEventReceiver(gameObject);

        m_scrollList = scroll;
        // The flags start clear, and m_updateValueAtFirst is set so the first update builds the
        // filtered list.
        m_changingToTitle = false;
        m_updateValueAtFirst = true;
        m_nowHiding = false;
    }

    /// <summary>更新</summary>
    protected override void UpdateImpl()
    {
        base.UpdateImpl();

        //リスト初期化
        if(m_updateValueAtFirst == true)
        {
            // Until the list reports a visible status and a filter, the flag stays set and this
            // block is retried every frame.
            HUDCtrlScrollList.VisibleStatus visibleStatus = m_scrollList.getVisibleStatus();
            if(!object.ReferenceEquals(visibleStatus,null))
            {
                HUDIdSetMainMenu.FilterParams filter = ((HUDIdSetMainMenu)visibleStatus.m_idSet).getFilter();
                if(!object.ReferenceEquals(filter,null))
                {
                    // Without DIParams, both optional entries are shown.
                    if(object.ReferenceEquals(m_diParams,null))
                    {
                        filter.m_useCredit = true;
                        filter.m_useMiniMap = true;
                    }
                    else
                    {
                        // A missing delegate counts as enabled; otherwise its answer, read on
                        // every rebuild, sets the flag. Example: if m_enableCredit returns false,
                        // the credit entry stays hidden until a later rebuild finds it true.
                        if(object.ReferenceEquals(m_diParams.m_enableCredit,null) || m_diParams.m_enableCredit() == true)
                        {
                            filter.m_useCredit = true;
                        }
                        else
                        {
                            filter.m_useCredit = false;
                        }

                        if(object.ReferenceEquals(m_diParams.m_enableMiniMap,null) || m_diParams.m_enableMiniMap() == true)
                        {
                            filter.m_useMiniMap = true;
                        }
                        else
                        {
                            filter.m_useMiniMap = false;
                        }
                    }

                    // Entries are updated from the new filter first, and the list is rebuilt from
                    // them. Clearing the flag stops further rebuilds until showHUD sets it again,
                    // so the delegates are re-read each time the menu returns from a submenu.
                    visibleStatus.m_idSet.updateEntry();
                    m_scrollList.rebuildList(visibleStatus, true);
                    m_updateValueAtFirst = false;
                    // Writes one line to the Unity console for each rebuild.
                    Debug.LogFormat("REBUILD");
                }
            }
        }
    }

    /*
     * HUDWndMainMenuが外部に公開しているインターフェイス
     */

    /// <summary>初期化</summary>
    public void setup(DIParams in_diParams)
    {
        // The parameters are only stored here. The filter reads them at the next rebuild, so
        // calling setup after the first rebuild takes effect only when the menu comes back from a
        // submenu.
        m_diParams = in_diParams;
    }

    /*
     * 共通処理
     */

    /// <summary>HUDを隠す</summary>
    private void hideHUD()
    {
        if (m_nowHiding == false)
        {
            // Input stops even if the trigger is rejected. m_nowHiding is set in either case, so
            // showHUD(), which acts only on that flag, always resumes input.
            stopInput();
            setAnimatorTrigger("execHide");
            m_nowHiding = true;
        }
    }

    /// <summary>HUDを見せる</summary>
    private void showHUD()
    {
        // Nothing happens unless hideHUD ran, and the show trigger's result is not checked.
        // Setting m_updateValueAtFirst makes the next UpdateImpl rebuild the list with fresh
        // filter values.
        if (m_nowHiding == true)
        {
            setAnimatorTrigger("execShow");
            resumeInput(true);
            m_nowHiding = false;
            m_updateValueAtFirst = true;
        }
    }

    /// <summary>隠す処理中か</summary>
    private bool isHiding()
    {
        // Cancel and decide use this to ignore input while the flag is set or while isAnimating
        // reports "hide".
        if (m_nowHiding == true)
        {
            return true;
        }
        return isAnimating("hide");
    }

    /*
     * IScrollListHandlerインターフェイスの実装
     */

    /// <summary>キャンセルボタン入力通知</summary>
    public void OnCancelButton()
    {
        // Cancel is ignored until the window is stable, while hiding, and once a title change has
        // started, so the menu cannot be closed during the fade to title.
        if (isStabled() == false)
        {
            return;
        }

        if (isHiding() == true)
        {
            return;
        }

        if ( m_changingToTitle == true )
        {
            return;
        }

        //閉じる：キャンセル通知
        closeHUD(false, HUDRsltWnd.createCancel());

        //SE
        HUDManager.PlaySECancel();
    }

    /// <summary>決定ボタン入力通知</summary>
    /// <param name="in_id">HUDId</param>
    public void OnDecide(HUDId in_id)
    {
        // These checks run before the id is read, so a decide that arrives before stability,
        // during a hide or mid-title-change is dropped, not queued.
        if (isStabled() == false)
        {
            return;
        }

        if (isHiding() == true)
        {
            return;
        }

        if ( m_changingToTitle == true )
        {
            return;
        }

        if(m_nowHiding == true)
        {
            return;
        }

        // Only HUDIdMainMenu ids are handled, and each content value runs its own handler; a value
        // with no case does nothing.
        HUDIdMainMenu mainMenuId = in_id as HUDIdMainMenu;
        if (!object.ReferenceEquals(mainMenuId, null))
        {
            switch (mainMenuId.m_content)
            {
                case HUDIdMainMenu.eContent.bag:
                    OnBagButton();
                    break;

                case HUDIdMainMenu.eContent.pictureBook:
                    OnPictureBookButton();
                    break;

                case HUDIdMainMenu.eContent.npc:
                    OnNpcButton();
                    break;

                case HUDIdMainMenu.eContent.quest:
                    OnQuestButton();
                    break;

                case HUDIdMainMenu.eContent.map:
                    OnMapButton();
                    break;

                case HUDIdMainMenu.eContent.animal:
                    OnAnimalButton();
                    break;

                case HUDIdMainMenu.eContent.option:
                    OnOptionButton();
                    break;

                case HUDIdMainMenu.eContent.saveLoad:
                    OnLoadSaveButton();
                    break;

                case HUDIdMainMenu.eContent.credit:
                    OnCreditButton();
                    break;

                case HUDIdMainMenu.eContent.toTitle:
                    OnReturnToTitleButton();
                    break;
            }
        }
    }

    /// <summary>情報ボタン入力通知</summary>
    /// <param name="in_id">HUDId</param>
    public void OnInfo(HUDId in_id)
    {

    }

    /// <summary>[ 入力 アイテム ]</summary>
    private void OnBagButton()
    {
        //HIDE
        hideHUD();

        // With no DIParams, the bag list gets null parameters.
        HUDWndBagList.DIParams diParams = object.ReferenceEquals(m_diParams, null) ? null : m_diParams.m_bagListDIParams;

        //アイテム表示
        HUDManager.GetInstance().bagListActive( diParams, OnBagExit );
    }

    /// <summary>[ 終了通知 アイテム ]</summary>
    private void OnBagExit(HUDRsltWnd in_result)
    {
        // A decided bag result closes the menu and passes that result on; any other status brings
        // the menu back.
        if (in_result.m_finishStatus == HUDRsltWnd.eFinishStatus.decide)
        {
            //戻り値をそのまま利用して閉じる
            closeHUD(true, in_result);
        }
        else
        {
            //HIDE解除
            showHUD();
        }
    }

    /// <summary>[ 入力 図鑑 ]</summary>
    private void OnPictureBookButton()
    {
        //HIDE
        hideHUD();

        //図鑑
        HUDManager.GetInstance().pictureBookListActive(OnPictureBookExit);
    }

    /// <summary>[ 終了通知 図鑑 ]</summary>
    private void OnPictureBookExit(HUDRsltWnd in_result)
    {
        //HIDE解除
        showHUD();
    }

    /// <summary>[ 入力 NPC ]</summary>
    private void OnNpcButton()
    {
        //HIDE
        hideHUD();

        //NPC
        HUDManager.GetInstance().npcViewListActive(OnNPCExit);
    }

    /// <summary>[ 終了通知 NPC ]</summary>
    private void OnNPCExit(HUDRsltWnd in_result)
    {
        //HIDE解除
        showHUD();
    }
    
    /*
     * HUDWndBaseインターフェイスの実装
     */
    
    /// <summary>入力有効</summary>
    protected override bool enableReceiveInputImpl()
    {
        return true;
    }

    /// <summary>入力処理</summary>
    /// <param name="response">応答オブジェクト</param>
    protected override bool receiveInputImpl(HUDInputSwitcher.UseResponse response, HUDInputSwitcher.InputState in_state)
    {
        if (m_scrollList != null)
        {
            // All input is forwarded to the scroll list, and with no list false is returned.
            return m_scrollList.receiveInput(response, in_state);
        }
        return false;
    }

    /// <summary>[ 入力 クエスト ]</summary>
    private void OnQuestButton()
    {
        //HIDE
        hideHUD();

        //クエスト
        HUDManager.GetInstance().questListActive(OnQuestExit);
    }

    /// <summary>[ 終了通知 クエスト ]</summary>
    private void OnQuestExit(HUDRsltWnd in_result)
    {
        //HIDE解除
        showHUD();
    }

    /// <summary>[ 入力 地図 ]</summary>
    private void OnMapButton()
    {
        //HIDE
        hideHUD();

        // The map opens on the area the player is currently in, with mini map parameters from
        // DIParams, or null if there are none.
        HUDWndMiniMap.eArea area = HUDWndMiniMap.getPlayerCurrentArea();

        HUDWndMiniMap.DIParams diParams = null;
        if(!object.ReferenceEquals(m_diParams,null))
        {
            diParams = m_diParams.m_miniMapDIParams;
        }
        // OnMapExit handles the result as OnBagExit does: decide closes the menu, and anything
        // else shows it again.
        HUDManager.GetInstance().miniMapActive( area, diParams, OnMapExit );
    }

    /// <summary>[ 終了通知 地図 ]</summary>
    private void OnMapExit(HUDRsltWnd in_result)
    {
        //地図
        if (in_result.m_finishStatus == HUDRsltWnd.eFinishStatus.decide)
        {
            //戻り値をそのまま利用して閉じる
            closeHUD(true, in_result);
        }
        else
        {
            //HIDE解除
            showHUD();
        }
    }

    /// <summary>[ 入力 家畜所見 ]</summary>
    private void OnAnimalButton()
    {
        //HIDE
        hideHUD();

        //家畜所見
        HUDManager.GetInstance().livestockViewListActive(HUDWndLivestockViewList.eMode.All, OnAnimalExit);
    }

    /// <summary>[ 終了通知 家畜所見 ]</summary>
    private void OnAnimalExit(HUDRsltWnd in_result)
    {
        //HIDE解除
        showHUD();
    }

    /// <summary>[ 入力 オプション ]</summary>
    private void OnOptionButton()
    {
        //HIDE
        hideHUD();

        //オプション
        HUDManager.GetInstance().optionActive(OnOptionExit);
    }

    /// <summary>[ 終了通知 オプション ]</summary>
    private void OnOptionExit(HUDRsltWnd in_result)
    {
        //HIDE解除
        showHUD();
    }

    /// <summary>[ 入力 タイトルへ戻る ]</summary>
    private void OnReturnToTitleButton()
    {
        // Unlike the submenus, the menu is not hidden here; only input stops while the dialog is
        // up.
        stopInput();

        string[] args = new string[] { "MakePC_BUCK_TITLE" };
        HUDManager.GetInstance().dlgWinLActive(HUDWndDlgWinL.eMode.yesNoDefNo, args, OnReturnToTitleDecide);
    }

    /// <summary>[ 終了通知 タイトルへ戻る確認ダイアログ ]</summary>
    /// <param name="in_result">ダイアログ戻り値</param>
    private void OnReturnToTitleDecide(HUDRsltWnd in_result)
    {
        // [ダイアログ戻り値の確認]
        bool isYesDecided = false;
        // Anything but a decided yes, including no or cancel, resumes input and leaves the menu as
        // it was.
        if (in_result.m_finishStatus == HUDRsltWnd.eFinishStatus.decide)
        {
            HUDRsltWndDlgWinL dlgResult = (HUDRsltWndDlgWinL)in_result;
            if (dlgResult.m_selected == HUDRsltWndDlgWinL.eSelected.yes)
            {
                isYesDecided = true;
            }
        }

        if (isYesDecided == false)
        {
            resumeInput(true);
            return;
        }

        // [セーブスロットを未選択に設定]
        HUDManager.GetInstance().getGameParameterCache().setDataSlotUsed(-1);

        // [フェードアウト開始]
        m_changingToTitle = true;
        // m_changingToTitle, set just before, blocks cancel and decide during the fade. Input is
        // never resumed on this path, and OnExecuteChangeTitle runs as the fade's callback.
        ScreenFadeMask.GetInstance().FadeOut(0.3f, OnExecuteChangeTitle, true);

        // BGMのフェードアウト処理（BGMが再生中の場合のみ）
        if (BgmManager.GetInstance().IsPlaying())
        {
            // The music fades over the same 0.3 seconds as the screen, but only when something is
            // playing.
            BgmManager.GetInstance().SetFadeOut(0.3f, null);
        }
    }

    /// <summary>[ 入力からタイトル切り替えを実行 ]</summary>
    private void OnExecuteChangeTitle()
    {
        // Starts an asynchronous load of the MainMenu scene; the returned operation is not kept.
        SceneManager.LoadSceneAsync("MainMenu");
    }

    /// <summary>[ 入力 ロードセーブ ]</summary>
    private void OnLoadSaveButton()
    {
        //HIDE
        hideHUD();

        // The save/load window gets the save-enable delegate, or null when there are no DIParams,
        // which it treats as save allowed.
        HUDWndLoadSave.DIEnableSaveDelegate diEnableSaveDelegate = object.ReferenceEquals(m_diParams, null) ? null : m_diParams.m_enableSave;

        //ロードセーブメニュー
        HUDManager.GetInstance().loadSaveActive(diEnableSaveDelegate, OnLoadSaveExit);
    }

    /// <summary>[ 終了通知 ロードセーブ ]</summary>
    private void OnLoadSaveExit(HUDRsltWnd in_result)
    {
        // Unlike bag and map, the close here is triggered by shutdown, the same status
        // HUDWndLoadSave.OnLoadDone closes with; any other status shows the menu again.
        if (in_result.m_finishStatus == HUDRsltWnd.eFinishStatus.shutdown)
        {
            //戻り値をそのまま利用して閉じる
            closeHUD(true, in_result);
        }
        else
        {
            //HIDE解除
            showHUD();
        }
    }

    /// <summary>[ 入力 クレジット ]</summary>
    private void OnCreditButton()
    {
        //HIDE
        hideHUD();

        //クレジット
        HUDManager.GetInstance().creditActive(OnCreditExit, null);
    }

    /// <summary>[ 終了通知 クレジット ]</summary>
    private void OnCreditExit(HUDRsltWnd in_result)
    {
        //HIDE解除
        showHUD();
    }
}
