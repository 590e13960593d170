/*
 * Plays a map 6 scene where the player walks up to character 17 (m_canon) and answers two dialogs
 * in a row. Each dialog is queued from the previous one's callback, with talk 1679 between them
 * and talk 1681 after the second. SetStartData and SetEndEvent share a flag handshake through
 * m_isDrawStation: when flag 176 is set at the start, flag 178 is cleared for the scene, and both
 * flags are set again on exit. The stored answers decide the affection given to character 17.
 */
using UnityEngine;


/// <summary>
/// ロビー　キャノン
/// </summary>
public class C013_003 : Dear_Common
{
    private BlgCharController m_canon;                // キャノン

    private int                                    m_nSelect1;
    private int                                    m_nSelect2;
    /// <summary>
    /// True only when flag 176 was set on entry; it tells SetEndEvent to set flags 176 and 178
    /// again.
    /// </summary>
    private bool m_isDrawStation;
    public C013_003() : base()
    {
    }

    protected override void _Start()
    {
        SetScriptAction(this.SB_FadeOutMapChange);
        SetScriptAction(this.SetInitialise);

    }
    private void SetInitialise()
    {
        // データエリア用イベント
        SetScriptAction(this.SetStartData);
        // 会話イベント用
        SetScriptAction( this.SetEventAct );
    }
    private void SetStartData()
    {
        // Flag 178 is reset only in this branch, and m_isDrawStation records that so SetEndEvent
        // can restore it.
        if ( EventManager.GetInstance().CheckFlag( 176 ) ) {
            EventManager.GetInstance().ResetFlag( 178 );
            m_isDrawStation = true;
        }
        this.SB_LoadEventMapData( 6, () =>
            {
                this.m_canon  = this.SB_LoadChara( 17, true);
                this.SB_SetChara( m_canon, new Vector2(21f, 28f), 180);

                this.SB_SetChara( m_player, new Vector2(22f, 23f), 180);

                this.SB_SetEventCamera( true, new Vector2(21.5f, 28.0f  ), true, true, true );
                // The player walks from y 23 to y 27, stopping one tile below m_canon's row.
                this.SB_CharaCtrl_WALK( m_player, new Vector2(22.0f, 27.0f), 2.0f, false );

                SB_PlayBgm(18,0);

            }
        );
    }
    private void SetEventAct()
    {
        // イベント順に記入
        this.SetScriptAction( this.FadeIn );
        this.SetScriptAction( this.WaitTime_01 );
        this.SetScriptAction( this.Action_00 );
        this.SetScriptAction( this.WaitTime_01 );
        this.SetScriptAction( this.Action_01 );
        this.SetScriptAction( this.Talk_00 );

        // Only the first dialog is queued here; SetEventAct_SelectAfter1 queues the second one
        // after the first answer.
        this.SetScriptAction( this.Action_Select1 );
    }
    private void Action_00()
    {
        this.SB_SetEmotion( m_canon, 2, true );
    }
    private void Action_01()
    {
        this.SB_CharaCtrl_TURN( m_canon, m_player, 0.4f, false );
        this.SB_CharaCtrl_TURN( m_player, m_canon, 0.4f, true );
    }
    private void Talk_00()
    {
        this.SetEvenTable( 1668 );
    }

    private void Action_Select1()
    {
        SB_StartDialog( ( int select ) =>
            {
                m_nSelect1   = select;
                // Stores the first answer, then queues talk 1679 followed by the second dialog.
                SetScriptAction( this.SetEventAct_SelectAfter1 );
            },
            new string[] { string.Empty, "DEAR_C013_003_Q_00", "DEAR_C013_003_Q_01" }
        );
    }
    private void SetEventAct_SelectAfter1()
    {
        //イベント順
        this.SetScriptAction(this.Action_10);
        this.SetScriptAction(this.Talk_10);
        this.SetScriptAction(this.Action_Select2);
    }
    private void Action_10()
    {
    }
    /// <summary>
    /// 会話：
    /// </summary>
    private void Talk_10()
    {
        this.SetEvenTable( 1679 );
    }
    private void Action_Select2()
    {
        SB_StartDialog( ( int select ) =>
            {
                m_nSelect2   = select;
                // The second answer is stored before the closing steps are queued.
                SetScriptAction( this.SetEventAct_SelectAfter2 );
            },
            new string[] { string.Empty, "DEAR_C013_003_Q2_00", "DEAR_C013_003_Q2_01" }
        );
    }
    private void SetEventAct_SelectAfter2()
    {
        //イベント順
        this.SetScriptAction(this.Action_20);
        this.SetScriptAction(this.Talk_20);

        this.SetScriptAction(this.SB_FadeOutEv);
        this.SetScriptAction(this.SetEndEvent);
        this.SetScriptAction(this.FadeIn);
    }
    private void Action_20()
    {
    }
    /// <summary>
    /// 会話：
    /// </summary>
    private void Talk_20()
    {
        this.SetEvenTable( 1681 );
    }

    /// <summary>
    ///  親密度加算　終了
    /// </summary>
    private void SetEndEvent()
    {
        // 親密度を上げる
        int nHavorUp    = 0;
        switch( m_nSelect1 ){
        case 0:
            nHavorUp    = ( DBaccessor.COMMONDEF.COMMONDEF_AFFECTION_select_high );
            break;
        case 1:
            nHavorUp    = ( DBaccessor.COMMONDEF.COMMONDEF_AFFECTION_select_low );
            break;
        case 2:
            nHavorUp    = ( DBaccessor.COMMONDEF.COMMONDEF_AFFECTION_select_low );
            break;
        }
        // 親密度を上げる
        switch( m_nSelect2 ){
        case 0:
            nHavorUp    += ( DBaccessor.COMMONDEF.COMMONDEF_AFFECTION_select_high );
            break;
        case 1:
            nHavorUp    += ( DBaccessor.COMMONDEF.COMMONDEF_AFFECTION_select_low );
            break;
        case 2:
            nHavorUp    += ( DBaccessor.COMMONDEF.COMMONDEF_AFFECTION_select_low );
            break;
        }
        // Character 17 receives the sum of both answers.
        this.SB_AddHavorable( 17 , nHavorUp );


        // Flags 176 and 178 are set again only when the start branch cleared 178; otherwise
        // neither flag is touched.
        if( m_isDrawStation ){
            EventManager.GetInstance().SetFlag( 176 );
            EventManager.GetInstance().SetFlag( 178 );
        }

        this.SB_EndEventdMapData( () => 
            {
                this.SB_ResetEventCamera( false );
            }
        );
    }




}
