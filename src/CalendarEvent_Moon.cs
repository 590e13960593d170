/*
 * Plays a moon-viewing date with a partner. It sets 20:00, loads the moon map with the partner
 * beside the player facing direction 180, adds a map effect, zooms the camera and switches the
 * music. The scene shows emotions and has the pair face each other, then turn back to 180, between
 * three dialogues chosen by the partner's event id and marriage state. It fades out to reset them
 * to their opening spots, and ends by adding 30 favourability, setting 21:00 and returning the
 * player to the CHARACTERHOUSE3 map.
 */
using UnityEngine;

//*****************************************************************************
// お月見イベント
//*****************************************************************************
public class CalendarEvent_Moon : CalendarEvent_Common
{
    private BlgCharController   m_charaPartner;
    private int                 m_nCharaId;
    private int                 m_nPartherEventId;
    private int                 m_IsMarriage;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CalendarEvent_Moon()
    {
    }

    /// <summary>
    /// イベントアクションの初期設定
    /// </summary>
    protected override void _Start()
    {
        SetScriptAction( SB_FadeOutMapChange );
        SetScriptAction(SetInitialise);
    }

    /// <summary>
    /// 初期化設定
    /// </summary>
    private void SetInitialise()
    {
        SetScriptAction(SetStartData);
        SetScriptAction(SetEventAct);
    }

    /// <summary>
    /// 初期設定
    /// </summary>
    private void SetStartData()
    {
        this.m_nCharaId = arg_a;

        // An arg_f of 1 takes the marriage state from arg_e; otherwise m_IsMarriage stays 0 unless
        // CheckMarriage reports a marriage.
        if( arg_f != 1)               // スクリプト
        {
            if( EventManager.GetInstance().CheckMarriage() == true)     // 結婚
            {
                m_IsMarriage = 1;
            }
        }
        else                        // イベント
        {
            m_IsMarriage = arg_e;
        }
        this.m_nPartherEventId = arg_c;

        SB_SetTime( 20, 0);

        SB_LoadEventMapData( (int)MAP_EVENT.PARTHER_MOON, () => 
        {
            this.m_charaPartner = SB_LoadChara( this.m_nCharaId, true);
            SB_SetChara( this.m_charaPartner, new Vector2( 26.0f, 76.0f), 180);
            SB_SetChara( this.m_player, new Vector2( 27.0f, 76.0f), 180 );
            // The effect call is given the MapRenderer object looked up by name, which must exist
            // once the map has loaded.
            EffectManager.GetInstance().SetEffectV3(new Vector3(1728, 5280, 110), 73, GameObject.Find("MapRenderer"),
                -1);
            SB_SetEventCamera( true, new Vector2( 27.0f, 80.0f), true, true, true);
            SB_SetCameraZoom( 1.3f, 0.0f);

            // 背景変更
            SB_ChangeBgm( (int)BUILD_BGM.NTE_MOON );
        });
    }

    /// <summary>
    /// イベントの動き
    /// </summary>
    private void SetEventAct()
    {
        SetScriptAction(FadeIn);
        SetScriptAction(WaitTime_01);
        SetScriptAction(Action_10);
        SetScriptAction(WaitTime_02);
        SetScriptAction(Action_11);
        SetScriptAction(Talk_10);
        SetScriptAction(Action_15);
        SetScriptAction(WaitTime_01);
        SetScriptAction(Talk_20);
        SetScriptAction(WaitTime_01);
        SetScriptAction(Action_20);
        SetScriptAction(WaitTime_02);
        SetScriptAction(Action_21);
        // Fades back in on the reset positions before the pair face each other for the last talk.
        SetScriptAction(FadeIn);
        SetScriptAction(Action_22);
        SetScriptAction(Talk_30);
        SetScriptAction(SB_FadeOutEvLoadMap);
        SetScriptAction(EndEvent);
        SetScriptAction(FadeIn);
    }

    /// <summary>
    /// 会話：お月見のオープニングの会話
    /// </summary>
    private void Talk_10()
    {
        // Each of the three talks looks up its row from the partner event id taken from arg_c and
        // the marriage state.
        int id = g_db.EventEachPartner.get_moon_event00( this.m_nPartherEventId, this.m_IsMarriage);
        SetEvenTable( id);
    }

    /// <summary>
    /// アクション：ハートエモーション
    /// </summary>
    private void Action_10()
    {
        int emoID = (int)EMO.HATENA;        //結婚後

        // An m_IsMarriage of 0 shows HEART, and any other value keeps HATENA.
        if(m_IsMarriage == 0)
            emoID = (int)EMO.HEART;         //結婚前

        SB_SetEmotion(this.m_charaPartner, emoID);
        SB_SetEmotion(this.m_player, emoID, true);
    }

    /// <summary>
    /// アクション２：向き合わせ
    /// </summary>
    private void Action_11()
    {
        // 向き合わせる
        SB_CharaCtrl_TURN( this.m_player, this.m_charaPartner, 0.5f, false);
        SB_CharaCtrl_TURN( this.m_charaPartner, this.m_player, 0.5f, true);
    }

    /// <summary>
    /// アクション：月の方に方向転換
    /// </summary>
    private void Action_15()
    {
        // Both turn in half a second to direction 180, the direction they started in.
        SB_CharaCtrl_TURN( this.m_player, 180.0f, 0.5f, true, false);
        SB_CharaCtrl_TURN( this.m_charaPartner, 180, 0.5f, false, true);
    }

    /// <summary>
    /// 会話：イベント終了時
    /// </summary>
    private void Talk_20()
    {
        int id = g_db.EventEachPartner.get_moon_event01( this.m_nPartherEventId, this.m_IsMarriage);
        SetEvenTable( id);
    }

    /// <summary>
    /// アクション１：フェードアウトアクション
    /// </summary>
    private void Action_20()
    {
        SB_FadeOutEx( 1.2f, false);
    }

    /// <summary>
    /// アクション２：
    /// </summary>
    private void Action_21()
    {
        // While the screen is dark after Action_20, the pair return to their opening spots and the
        // camera drops to y 77.5 from the opening 80.
        SB_SetChara( this.m_charaPartner, new Vector2( 26.0f, 76.0f), 180 );
        SB_SetChara( this.m_player, new Vector2( 27.0f, 76.0f), 180 );
        SB_SetEventCamera( true, new Vector2( 27.0f, 77.5f), true, true, true); 
    }

    /// <summary>
    /// アクション３：向き合わせ
    /// </summary>
    private void Action_22()
    {
        // 向き合わせる
        SB_CharaCtrl_TURN( this.m_charaPartner, this.m_player, 0.5f, false);
        SB_CharaCtrl_TURN( this.m_player, this.m_charaPartner, 0.5f, true);
    }

    /// <summary>
    /// 会話：イベント終了時
    /// </summary>
    private void Talk_30()
    {
        int id = g_db.EventEachPartner.get_moon_event02( this.m_nPartherEventId, this.m_IsMarriage);
        SetEvenTable( id);
    }

    /// <summary>
    /// イベントの終了処理
    /// </summary>
    private void EndEvent()
    {
        // Runs after the fade out and map load queued before it, and releases the partner loaded
        // in SetStartData.
        this.m_charaPartner.Release();
        SB_AddHavorable( this.m_nCharaId, DBaccessor.COMMONDEF.COMMONDEF_AFFECTION_MOON);  // 好感度追加
        SB_SetTime( 21, 0);

        SB_EndEventdMapData( (int)MAP_EVENT.CHARACTERHOUSE3, () => 
        {
            SB_SetCharaEventPos( this.m_player, (int)CHARA_EVENT.CHARACTERHOUSE3_PRAYER1, 0.0f, 0.0f, -1, true);
            SB_ResetEventCamera( true);
        });
    }
}
