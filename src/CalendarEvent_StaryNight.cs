/*
 * Runs the night-sky scene with one partner. The clock is set to 20:00 and map 3 is loaded with
 * the partner and player side by side, then a fixed list of camera, emotion, fade and dialogue
 * steps follows. The arguments arg_a, arg_c, arg_e and arg_f are read once in SetStartData into
 * fields that every later step uses, so that step must run before SetEventAct builds the list.
 * m_IsMarriage decides whether the extra turn-and-fireworks passage plays and which talk index
 * each of the three g_db lookups returns. EndEvent grants a flat 30 affection, moves the clock to
 * 21:00 and leaves on map 8.
 */
using UnityEngine;

/// <summary>
/// ギルド：星空の夜から出会うイベント
/// </summary>
public class CalendarEvent_StaryNight : CalendarEvent_Common
{
    /// <summary>
    /// Filled from the character id inside SetStartData's map callback and stays null until that
    /// callback runs; the emotion, turn and release steps all rely on it being loaded by then.
    /// </summary>
    private BlgCharController            m_charaPartner;
    private int                          m_nCharaId;
    private int                          m_nPartherEventId;
    /// <summary>
    /// Holds 0 or 1 from the marriage check, or whatever arg_e holds when arg_f is 1. Only the
    /// value 1 adds the married passage, and Action_10 switches emotion only on 0, so a value such
    /// as 2 gets neither the passage nor the switch.
    /// </summary>
    private int                          m_IsMarriage;


    public CalendarEvent_StaryNight() : base()
    {
    }


    protected override void _Start()
    {
        SetScriptAction( this.SB_FadeOutMapChange );
        SetScriptAction( this.SetInitialise );
    }
    private void SetInitialise()
    {
        // データエリア用イベント
        SetScriptAction(this.SetStartData );
        // 会話イベント用
        SetScriptAction( this.SetEventAct );
    }
    private void SetStartData()
    {
        // 初期化処理

        m_nCharaId          = this.arg_a;
        // When arg_f is 1 the stored arg_e is used instead of asking EventManager; otherwise the
        // field keeps its default 0 and becomes 1 only when CheckMarriage returns true.
        if( this.arg_f != 1 ){
            // これまでの結婚の有無を確認
            if( EventManager.GetInstance().CheckMarriage() ){
                m_IsMarriage        = 1;
            }
        }else{
            // 全てのエンディングで生成した時用を判定
            m_IsMarriage        = this.arg_e;
        }
        m_nPartherEventId       = this.arg_c;


        // The clock is set before the map loads so the scene opens at 20:00; EndEvent later moves
        // it on to 21:00.
        this.SB_SetTime( 20, 0 );
        // Characters can only be placed inside this callback, once map 3 has loaded.
        this.SB_LoadEventMapData( 3, () =>
            {
                // 星空の夜マップ
                m_charaPartner      = this.SB_LoadChara( m_nCharaId, true );
                this.SB_SetChara( m_charaPartner, new Vector2( 26.0f, 76.0f ), 180 );
                this.SB_SetChara( m_player, new Vector2( 27.0f, 76.0f ), 180 );
                this.SB_SetEventCamera( true, new Vector2( 27.0f, 78.5f  ), true, true, true );

                // 音楽変更
                this.SB_ChangeBgm( 27 );            // Sky
            }
        );

    }
    /// <summary>
    /// m_IsMarriage is tested when this step runs, which is after SetStartData has filled it
    /// because SetInitialise queued that step first.
    /// </summary>
    private void SetEventAct()
    {
        // イベント順に記入
        this.SetScriptAction( this.FadeIn );
        this.SetScriptAction( this.WaitTime_01 );
        this.SetScriptAction( this.Action_10 );
        this.SetScriptAction( this.Action_11 );
        this.SetScriptAction( this.WaitTime_02 );
        this.SetScriptAction( this.Talk_10 );

        // In the married case both characters turn to face each other, the screen fades out, sound
        // 90 plays in the dark, and the scene fades back in for a second talk before the shared
        // ending resumes.
        if( m_IsMarriage == 1 ){
            this.SetScriptAction( this.WaitTime_005 );
            this.SetScriptAction( this.Action_11_marriage );
            this.SetScriptAction( this.WaitTime_005 );
            this.SetScriptAction( this.FadeOut );
            this.SetScriptAction( this.WaitTime_01 );
            this.SetScriptAction( this.Action_12 );
            this.SetScriptAction( this.WaitTime_01 );
            this.SetScriptAction( this.FadeIn );
            this.SetScriptAction( this.Talk_20 );
        }
        
        this.SetScriptAction( this.Action_20 );
        this.SetScriptAction( this.WaitTime_02 );

        // After the fade-out in Action_20, both characters go back to their opening spots with the
        // camera one unit lower than at the start (77.5 against 78.5), then the scene fades in and
        // they turn to face each other.
        this.SetScriptAction( this.Action_21 );
        this.SetScriptAction( this.FadeIn );
        this.SetScriptAction( this.Action_22 );

        this.SetScriptAction( this.Talk_30 );

        // EndEvent sits after this fade-out so the release and map change happen off screen; the
        // last FadeIn then shows map 8.
        this.SetScriptAction( this.SB_FadeOutEvLoadMap );
        this.SetScriptAction( this.EndEvent );
        this.SetScriptAction( this.FadeIn );

    }
    /// <summary>
    /// 会話１：
    /// </summary>
    private void Talk_10()
    {
        // The talk index comes from the partner's event id together with the marriage value, so
        // each partner and each marital state can point to different dialogue.
        int nTalkIndex  = g_db.EventEachPartner.get_starynight_event00( m_nPartherEventId, m_IsMarriage );
        this.SetEvenTable( nTalkIndex );
    }
    /// <summary>
    /// 動作１：
    /// </summary>
    private void Action_10()
    {
        // Starts at 6 and is replaced by 12 only when m_IsMarriage is exactly 0.
        int nEmoration      = 6;//『ドキッ！』
        if( m_IsMarriage == 0 ){
            nEmoration      = 12;//『怒り』
        }

        this.SB_SetEmotion( m_charaPartner, nEmoration, false );
        this.SB_SetEmotion( m_player, nEmoration, true );
    }


    private void Action_11()
    {
        // Zoom and scroll both take 2.0 and pull the view up from y 78.5 to y 80.
        this.SB_SetCameraZoom( 1.3f, 2.0f );
        this.SB_SetCameraScroll( new Vector2( 27.0f, 80.0f ), 2.0f, true, false );
    }
    private void Action_11_marriage()
    {
        this.SB_CharaCtrl_TURN( m_player, m_charaPartner, 0.5f, false );
        this.SB_CharaCtrl_TURN( m_charaPartner, m_player, 0.5f, true );
    }

    private void Action_12()
    {
        this.SB_PlaySe( 90 );//FireWork_03
    }
    /// <summary>
    /// 会話１：
    /// </summary>
    private void Talk_20()
    {
        int nTalkIndex  = g_db.EventEachPartner.get_starynight_event01( m_nPartherEventId, m_IsMarriage );
        this.SetEvenTable( nTalkIndex );
    }


    private void Action_20()
    {
        // This 1.2 fade-out is the cut behind which Action_21 repositions everyone.
        this.SB_FadeOutEx( 1.2f, false );
    }
    private void Action_21()
    {
        this.SB_SetChara( m_charaPartner, new Vector2( 26.0f, 76.0f ), 180 );
        this.SB_SetChara( m_player, new Vector2( 27.0f, 76.0f ), 180 );
        this.SB_SetEventCamera( true, new Vector2( 27.0f, 77.5f  ), true, true, true );
    }
    private void Action_22()
    {
        this.SB_CharaCtrl_TURN( m_charaPartner, m_player, 0.5f, false );
        this.SB_CharaCtrl_TURN( m_player, m_charaPartner, 0.5f, true );
    }


    /// <summary>
    /// 会話３：
    /// </summary>
    private void Talk_30()
    {
        int nTalkIndex  = g_db.EventEachPartner.get_starynight_event02( m_nPartherEventId, m_IsMarriage );
        this.SetEvenTable( nTalkIndex );
    }


    /// <summary>
    ///  親密度加算　終了
    /// </summary>
    private void EndEvent()
    {
        // 終了時に親密度の設定を行う

        m_charaPartner.Release();
        // 親密度を表示
        this.SB_AddHavorable( m_nCharaId, ( DBaccessor.COMMONDEF.COMMONDEF_AFFECTION_starynight ) );

        // By this point the partner controller has been released and 30 affection added to
        // m_nCharaId, whatever the marriage value; nothing touches m_charaPartner afterwards.
        this.SB_SetTime( 21, 0 );
        this.SB_EndEventdMapData( 8, () =>
            {
                // On map 8 the player is placed at event position 1 before the camera is returned.
                this.SB_SetCharaEventPos( m_player, 1, 0, 0, -1, true );

                // カメラを戻す
                this.SB_ResetEventCamera( true );
            }
        );




    }
}
