/*
 * Plays a scene on event map 13 in which a placed item is taken away and a new character appears
 * in its place and gives the player a present. Story flags are then updated and the normal map is
 * restored. SetStartData loads every character hidden inside the map-load callback. The Action
 * steps in SetEventAct then show, move and animate them in order, with WaitTime steps between
 * them. m_itemId, m_iteam and m_hEffect carry state from step to step, and SetEndEvent releases
 * every character and sprite the earlier steps made.
 */
using UnityEngine;


public class CH03_010 : CH03_Common
{
    BlgCharController   m_goddess;
    BlgCharController   m_heruba;
    BlgCharController   m_apis;
    BlgCharController   m_ross;
    BlgCharController   m_ed;
    BlgCharController   m_silva;
    BlgCharController   m_terra;
    BlgCharController   m_bluebird;
    BlgSprite           m_iteam         = null;
    /// <summary>
    /// Holds only the first effect from Action_10 so that Action_14 can release it. The later
    /// effects are not kept.
    /// </summary>
    EffectHandle        m_hEffect       = null;
    /// <summary>
    /// Starts at 522, but SetStartData overwrites it with arg_c. The caller's value therefore
    /// decides both the sprite in Action_01 and the item used up in SetEndEvent.
    /// </summary>
    int m_itemId = 522;

    public CH03_010() {
    }

    protected override void _Start() {
        SetScriptAction(FadeOut);
        SetScriptAction(SetInitialise);
    }

    //---------------------------------------------
    // 初期設定
    //---------------------------------------------
    private void SetInitialise()
    {
        SetScriptAction(SetStartData);
        SetScriptAction(SetEventAct);
    }
    //---------------------------------------------
    // イベント開始準備
    //---------------------------------------------
    private void SetStartData()
    {
        m_itemId = arg_c;
        
        //マップ読み込み
        SB_LoadEventMapData(13, () =>
        {
            //プレイヤー調整
            m_bluebird = SB_LoadChara(43, true);
            // Placed at (13, 7) now but shown only in Action_11, when it walks to the item.
            SB_SetChara(m_bluebird, new Vector2(13, 7), 0);
            SB_SetHide(m_bluebird, true);

            m_goddess = SB_LoadChara(29, true);
            // Every character here is loaded hidden. m_goddess is not placed at all until
            // Action_14 moves it to (9, 11).
            SB_SetHide(m_goddess, true);


            m_heruba = SB_LoadChara(31, true);
            SB_SetChara(m_heruba, new Vector2(10, 12), 0);
            SB_SetHide(m_heruba, true);

            m_apis = SB_LoadChara(32, true);
            SB_SetChara(m_apis, new Vector2(11, 11), 90);
            SB_SetHide(m_apis, true);

            m_ross = SB_LoadChara(33, true);
            SB_SetChara(m_ross, new Vector2(11, 10), 90);
            SB_SetHide(m_ross, true);

            m_ed = SB_LoadChara(34, true);
            SB_SetChara(m_ed, new Vector2(8, 12), 0);
            SB_SetHide(m_ed, true);

            m_silva = SB_LoadChara(35, true);
            SB_SetChara(m_silva, new Vector2(7, 11), 270);
            SB_SetHide(m_silva, true);

            m_terra = SB_LoadChara(36, true);
            SB_SetChara(m_terra, new Vector2(7, 10), 270);
            SB_SetHide(m_terra, true);

            //プレイヤー調整
            SB_SetChara(m_player, new Vector2(9.0f, 8.0f), 180);


            //カメラ初期化
            SB_SetEventCamera(true, new Vector2(9.0f, 11.0f), true, true, true);
        });
    }

    //---------------------------------------------
    // イベント実行
    //---------------------------------------------
    private void SetEventAct()
    {
        SetScriptAction(FadeIn);

        SetScriptAction(Action_00);
        SetScriptAction(Action_01);
        SetScriptAction(WaitTime_01);
        SetScriptAction(Action_02);
        SetScriptAction(Talk_00);

        SetScriptAction(Action_10);
        SetScriptAction(WaitTime_02);
        SetScriptAction(Action_11);
        SetScriptAction(WaitTime_02);
        SetScriptAction(Action_12);
        SetScriptAction(WaitTime_005);
        SetScriptAction(Action_13);
        SetScriptAction(WaitTime_005);
        SetScriptAction(Action_14);
        SetScriptAction(WaitTime_02);
        SetScriptAction(Action_15);
        SetScriptAction(Talk_10);

        SetScriptAction(Action_20);
        SetScriptAction(Talk_20);

        // SB_FadeOutEv is used here instead of the map-loading fade, and the map return is made
        // later inside SetEndEvent.
        SetScriptAction(SB_FadeOutEv);
        SetScriptAction(SetEndEvent);
        SetScriptAction(FadeIn);
    }

    //---------------------------------------------
    // アクション
    //---------------------------------------------
    private void Action_00()
    {
        SB_CharaCtrl_MOTION(m_player, 63, true);
    }
    /// <summary>
    /// The item sprite goes at (9, 11). This is the tile the camera centres on and where the
    /// effects, m_bluebird and m_goddess all meet later.
    /// </summary>
    private void Action_01()
    {
        //アイテム設置
        m_iteam = SB_CreateMapSpriteItem(m_itemId, new Vector2(9, 11), 0.3f, 0.0f, true);
    }
    private void Action_02()
    {
        SB_CharaCtrl_WARP_CORO(m_heruba, true);
        SB_CharaCtrl_WARP_CORO(m_apis, true);
        SB_CharaCtrl_WARP_CORO(m_ross, true);
        SB_CharaCtrl_WARP_CORO(m_ed, true);
        SB_CharaCtrl_WARP_CORO(m_silva, true);
        SB_CharaCtrl_WARP_CORO(m_terra, true);
    }
    //===========================================
    // 会話
    //===========================================
    private void Talk_00()
    {
        SetEvenTable(224);
    }

    //---------------------------------------------
    // アクション
    //---------------------------------------------
    private void Action_10()
    {
        //エフェクト設置
        SB_CharaCtrl_NPC_MOTION(m_heruba, 12, false);
        SB_CharaCtrl_NPC_MOTION(m_apis, 12, false);
        SB_CharaCtrl_NPC_MOTION(m_ross, 12, false);
        SB_CharaCtrl_NPC_MOTION(m_ed, 12, false);
        SB_CharaCtrl_NPC_MOTION(m_silva, 12, false);
        SB_CharaCtrl_NPC_MOTION(m_terra, 12, false);

        // Only this handle is stored. Action_14 releases it, so Action_10 must run before
        // Action_14, or the release hits null.
        m_hEffect = SB_SetMapEffect(9.0f, 11.0f, 42, -0.5f);
    }
    private void Action_11()
    {
        SB_SetHide(m_bluebird, false);
        SB_SetMapEffect(9.0f, 11.0f, 86, -0.5f);
        SB_PlaySe(87);
        // m_bluebird is shown first and then walks from (13, 7) to (9, 11), a change of 4 in both
        // x and y, ending on the item.
        SB_CharaCtrl_WALK(m_bluebird, new Vector2(9, 11), 3.4f, false);
    }
    private void Action_12()
    {
        SB_SetMapEffect(9.0f, 11.0f, 20, -0.5f);
    }
    private void Action_13()
    {
        SB_PlaySe(132);
        
        //アイテム消去
        SB_HideMapSprite(m_iteam, true, false, 0.6f);

        SB_SetHide(m_bluebird, true);
        // m_bluebird is hidden and moved to (0, 0) in the same step in which the item sprite is
        // hidden over 0.6, so both leave together.
        SB_SetChara(m_bluebird, new Vector2(0, 0), 0);
    }
    private void Action_14()
    {
        //エフェクト削除
        m_hEffect.Release();
        // After the release the field is null, so this step cannot run a second time.
        m_hEffect = null;

        SB_SetChara(m_goddess, new Vector2(9, 11), 0);
        SB_SetHide(m_goddess, false, false);
        
    }
    private void Action_15()
    {
        SB_CharaCtrl_STAY(m_player);
        SB_CharaCtrl_STAY(m_heruba, false);
        SB_CharaCtrl_STAY(m_apis, false);
        SB_CharaCtrl_STAY(m_ross, false);
        SB_CharaCtrl_STAY(m_ed, false);
        SB_CharaCtrl_STAY(m_silva, false);
        SB_CharaCtrl_STAY(m_terra, false);
    }
    //===========================================
    // 会話
    //===========================================
    private void Talk_10()
    {
        
        SetEvenTable(232);
    }

    //---------------------------------------------
    // アクション
    //---------------------------------------------
    private void Action_20()
    {
        //プレゼント
        SB_PresentActionEx(m_goddess, m_player, 855, 1, true, 24);
    }
    //===========================================
    // 会話
    //===========================================
    private void Talk_20()
    {
        
        SetEvenTable(253);
    }

    //---------------------------------------------
    // イベント終了
    //---------------------------------------------
    private void SetEndEvent()
    {
        //プレゼント開放
        SB_UseItem(m_itemId, 1);

        
        // One of the item chosen by m_itemId is used up just above. Every character and the sprite
        // are released here, which needs the SetStartData callback and Action_01 to have run.
        m_bluebird.Release();
        m_goddess.Release();
        m_heruba.Release();
        m_apis.Release();
        m_ross.Release();
        m_ed.Release();
        m_silva.Release();
        m_terra.Release();
        SB_ReleaseMapSprite(m_iteam);

        //フラグ調整      
        EventManager.GetInstance().SetFlag(0x076f);

        // 0x076f is set here, and CH03_009 clears it again at its own end.
        EventManager.GetInstance().SetFlag(0x0770);
        EventManager.GetInstance().SetFlag(0x0771);
        EventManager.GetInstance().SetFlag(0x0772);
        EventManager.GetInstance().SetFlag(0x0774);
        
        EventManager.GetInstance().ResetFlag(0x0762);
        EventManager.GetInstance().ResetFlag(0x0765);
        EventManager.GetInstance().ResetFlag(0x075a);
        EventManager.GetInstance().ResetFlag(0x076a);
        EventManager.GetInstance().ResetFlag(0x076b);

        // The book entry is made after the flags. SB_EndEventdMapData gets no map number here,
        // unlike in CH03_009, and its callback only resets the camera.
        SB_EntryPictureBook_Chara(CommonDefine.CHARA_ID.BUGGY, false);

        //シーン終了　マップに戻る
        SB_EndEventdMapData(() =>
        {       
            //カメラ調整
            SB_ResetEventCamera(false);
        });
    }

}
