/*
 * Plays a scene on event map 23 with the player, m_elma and m_bob, then returns the player to map
 * 7. _Start and SetEventAct pass each step to SetScriptAction in the order the scene needs. m_elma
 * and m_bob are loaded in the map-load callback of SetStartData, used by the Action steps and
 * released in SetEndEvent, so SetEndEvent must come after that callback has run.
 */
using UnityEngine;


public class CH03_009 : CH03_Common
{
    BlgCharController   m_elma;
    BlgCharController   m_bob;

    public CH03_009() {
    }

    protected override void _Start() {
        SetScriptAction(SB_FadeOutMapChange);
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
        //マップ読み込み
        SB_LoadEventMapData(23, () =>
        {
            //プレイヤー調整
            m_elma = SB_LoadChara(10, true);
            SB_SetChara(m_elma, new Vector2(11, 9), 0);
            m_bob = SB_LoadChara(20, true);
            SB_SetChara(m_bob, new Vector2(18, 8), 90);
            // The player at (11, 7) and m_elma at (11, 9) stand two tiles apart in the same
            // column, while m_bob starts seven tiles to the right at (18, 8).
            SB_SetChara(m_player, new Vector2(11.0f, 7.0f), 180);

            //カメラ初期化
            SB_SetEventCamera(true, new Vector2(11.5f, 9.0f), true, true, true);
            SB_ChangeBgm(12);
        });
    }

    //---------------------------------------------
    // イベント実行
    //---------------------------------------------
    private void SetEventAct()
    {
        SetScriptAction(FadeIn);

        SetScriptAction(Action_00);
        SetScriptAction(Talk_00);

        SetScriptAction(Action_10);
        SetScriptAction(Action_11);
        SetScriptAction(Talk_10);

        SetScriptAction(Action_20);
        SetScriptAction(Talk_20);

        SetScriptAction(Action_30);
        SetScriptAction(Action_31);
        SetScriptAction(Talk_30);

        SetScriptAction(SB_FadeOutEvLoadMap);
        SetScriptAction(SetEndEvent);
        SetScriptAction(FadeIn);
    }

    //---------------------------------------------
    // アクション
    //---------------------------------------------
    private void Action_00()
    {

    }
    //===========================================
    // 会話
    //===========================================
    private void Talk_00()
    {
        
        SetEvenTable(208);
    }

    //---------------------------------------------
    // アクション
    //---------------------------------------------
    private void Action_10()
    {
        // m_bob runs along row 8 from x 18 to 14.2, a distance of 3.8, so Action_11 turns the
        // other two towards where he stops.
        SB_CharaCtrl_RUN(m_bob, new Vector2(14.2f, 8.0f), 6.0f);
    }
    private void Action_11()
    {
        SB_CharaCtrl_TURN(m_player, m_bob, 0.4f, false);
        SB_CharaCtrl_TURN(m_elma, m_bob);
    }
    //===========================================
    // 会話
    //===========================================
    private void Talk_10()
    {
        
        SetEvenTable(212);
    }

    //---------------------------------------------
    // アクション
    //---------------------------------------------
    private void Action_20()
    {

        SB_CharaCtrl_TURN(m_elma, m_player);

    }
    //===========================================
    // 会話
    //===========================================
    private void Talk_20()
    {
        
        SetEvenTable(217);
    }

    //---------------------------------------------
    // アクション
    //---------------------------------------------
    private void Action_30()
    {
        SB_CharaCtrl_TURN(m_player, m_elma);
    }
    private void Action_31()
    {
        SB_CharaCtrl_MOTION(m_elma, 63, true);
    }
    //===========================================
    // 会話
    //===========================================
    private void Talk_30()
    {
        // arg_d picks the FoodRecipe entry and must be a valid index, or this lookup fails. The
        // local name is put into tag word 16 before table 219 is started.
        string recipe_name = MessageData.GetLocal(g_db.FoodRecipe[arg_d].name_msg_id);
        UITalkWindow.GetInstance().TW_SetTagWord((int)DBManager.W_TAGID.WORD00, recipe_name);

        SetEvenTable(219);
    }

    //---------------------------------------------
    // イベント終了
    //---------------------------------------------
    private void SetEndEvent()
    {
        // Both characters exist only after the SetStartData callback, so this step must stay after
        // it.
        m_elma.Release();
        m_bob.Release();

        //フラグ調整
        EventManager.GetInstance().ResetFlag(0x0766);

        //フラグ調整
        EventManager.GetInstance().ResetFlag(0x076f);

        // Flags 0x0766 and 0x076f are cleared before leaving, and CH03_010 sets 0x076f again at
        // its end. The player is put on map 7 at (16, 24), and the event camera is reset in the
        // same callback.
        SB_EndEventdMapData(7, () =>
        {
            SB_SetChara(m_player, new Vector2(16, 24), 0);

            //カメラ調整
            SB_ResetEventCamera(false);
        });
    }

}
