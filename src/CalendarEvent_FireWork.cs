/*
 * Plays a fireworks date with a partner. It sets the clock to 20:00, loads the fireworks map with
 * the partner beside the player, and plays three partner dialogues chosen by the partner's event
 * id and whether the two are married. A coroutine shows the firework effect and plays a burst
 * sound at random gaps until a stop flag is cleared, after which the effect is released behind a
 * fade. It ends by adding 30 favourability, setting 21:00 and returning the player to the
 * CHARACTERHOUSE3 map.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//*****************************************************************************
// 花火イベント
//*****************************************************************************
public class CalendarEvent_FireWork : CalendarEvent_Common
{
    private BlgCharController   m_charaPartner;
    private int                 m_nCharaId;
    private int                 m_nPartherEventId;
    /// <summary>
    /// Holds 0 or the arg_e value. It stays 0 in the script path unless CheckMarriage is true, and
    /// together with m_nPartherEventId it selects which dialogue rows play.
    /// </summary>
    private int                 m_IsMarriage;
    private EffectHandle        m_hEffect = null;
    /// <summary>
    /// FireWorkProcess reads this on each pass, and StopFireWork clears it to end the sound loop.
    /// </summary>
    private bool                m_FireWorkActive = true;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CalendarEvent_FireWork()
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

        // An arg_f of 1 means the scene was started as an event and takes the marriage state from
        // arg_e. Any other value asks EventManager.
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
        m_nPartherEventId = arg_c;

        SB_SetTime( 20, 0);
        SB_LoadEventMapData( (int)MAP_EVENT.PARTHER_FIREWORK, () => 
        {
            this.m_charaPartner = SB_LoadChara( this.m_nCharaId, true);
            // The partner stands one unit left of the player, both facing direction 0, and the
            // camera centres on the player.
            SB_SetChara( this.m_charaPartner, new Vector2( 13.0f, 23.0f), 0);
            SB_SetChara( this.m_player, new Vector2( 14.0f, 23.0f), 0 );
            SB_SetEventCamera( true, new Vector2( 14.0f, 23.0f), true, true, true);

            // 背景変更
            SB_ChangeBgm( (int)BUILD_BGM.NTE_FIREWORK);
        });
    }

    /// <summary>
    /// イベントの動き
    /// </summary>
    private void SetEventAct()
    {
        SetScriptAction(FadeIn);
        SetScriptAction(Talk_10);
        SetScriptAction(SB_FlashOutEv);
        SetScriptAction(Action_11);
        SetScriptAction(SB_FlashIn);
        SetScriptAction(WaitTime_02);
        SetScriptAction(Talk_20);
        SetScriptAction(Action_20);
        SetScriptAction(WaitTime_01);
        SetScriptAction(Action_20_1);
        SetScriptAction(Action_21);
        SetScriptAction(WaitTime_03);
        SetScriptAction(FadeIn);
        SetScriptAction(Action_30);
        SetScriptAction(Talk_30);
        SetScriptAction(SB_FadeOutEvLoadMap);
        SetScriptAction(EndEvent);
        SetScriptAction(FadeIn);
    }

    /// <summary>
    /// 会話：花火の音に午
    /// </summary>
    private void Talk_10()
    {
        int id = g_db.EventEachPartner.get_firework_event00( this.m_nPartherEventId, this.m_IsMarriage);
        SetEvenTable( id);
    }

    /// <summary>
    /// アクション：花火追加
    /// </summary>
    private void Action_11()
    {
        // Unity runs the coroutine up to its first yield inside this call, so m_hEffect is already
        // set when this returns and ReleaseFireWork can use it later.
        base.StartCoroutine( "FireWorkProcess");

        InfoPictureShow( 0, "EV_00");
    }

    /// <summary>
    /// 会話：イベント終了時
    /// </summary>
    private void Talk_20()
    {
        int id = g_db.EventEachPartner.get_firework_event01( this.m_nPartherEventId, this.m_IsMarriage);
        SetEvenTable( id);
    }

    /// <summary>
    /// アクション１：ストップ
    /// </summary>
    private void Action_20()
    {
        // The loop stops only at its next wake, up to four seconds later, and the effect itself
        // stays until Action_21.
        StopFireWork();
    }

    /// <summary>
    /// アクション１_１：フェードアウト
    /// </summary>
    private void Action_20_1()
    {
        SB_FadeOutEx( 1.2f, false);
    }

    /// <summary>
    /// アクション２：
    /// </summary>
    private void Action_21()
    {
        InfoPictureHide( 0);
        ReleaseFireWork();
    }

    /// <summary>
    /// アクション３：
    /// </summary>
    private void Action_30()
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
        int id = g_db.EventEachPartner.get_firework_event02( this.m_nPartherEventId, this.m_IsMarriage);
        SetEvenTable( id);
    }

    /// <summary>
    /// 花火追停止
    /// </summary>
    private void StopFireWork()
    {
        this.m_FireWorkActive = false;
    }

    /// <summary>
    /// 花火の開放処理
    /// </summary>
    private void ReleaseFireWork()
    {
        // FireWorkProcess must have run first, since m_hEffect is only assigned there.
        m_hEffect.Release();
        m_hEffect = null;
        SB_StopSe( true);
    }

    /// <summary>
    /// 花火のSE
    /// </summary>
    /// <returns></returns>
    IEnumerator FireWorkProcess()
    {
        this.m_hEffect = SB_SetEffectFireWork( new Vector2( 0.0f, 100.0f));

        while( this.m_FireWorkActive == true)
        {
            SB_PlaySe( (int)SE_CODE.SE_COMMON_00027);
            // Waits between 1 and 4 seconds, picked anew on each pass, so the bursts do not sound
            // in a steady rhythm.
            yield return new WaitForSeconds( UnityEngine.Random.Range( 1.0f, 4.0f));
        }
    }

    /// <summary>
    /// イベントの終了処理
    /// </summary>
    private void EndEvent()
    {
        // The partner loaded in SetStartData is released here, after the fade out and map load
        // queued before this step.
        this.m_charaPartner.Release();
        SB_AddHavorable( this.m_nCharaId, DBaccessor.COMMONDEF.COMMONDEF_AFFECTION_firework);  // 好感度追加
        SB_SetTime( 21, 0);
        SB_EndEventdMapData( (int)MAP_EVENT.CHARACTERHOUSE3, () => 
        {
            SB_SetCharaEventPos( this.m_player, (int)CHARA_EVENT.CHARACTERHOUSE3_PRAYER1, 0.0f, 0.0f, -1, true);
            SB_ResetEventCamera( true);
        });
    }
}
