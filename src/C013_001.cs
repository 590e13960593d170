/*
 * Plays a map 25 scene in which character 17 (m_canon) greets the player, then character 12
 * (m_lucy) warps in and out, and a three-option dialog follows. SetStartData loads both characters
 * and keeps m_lucy hidden until the warp-in. The choice stored in m_nSelect picks one of three
 * replies and the amount of affection added to character 17 on exit. When the map data ends, the
 * player is put back at (5, 1) facing 180.
 */
using UnityEngine;


/// <summary>
/// ロウカ　キャノン
/// </summary>
public class C013_001 : Dear_Common
{
    private BlgCharController m_canon;                // キャノン
    private BlgCharController m_lucy;


    /// <summary>
    /// Stores the dialog answer; both Talk_20 and SetEndEvent read it.
    /// </summary>
    private int                                    m_nSelect;

    public C013_001() : base()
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
        this.SB_LoadEventMapData( 25, () =>
            {
                this.m_canon  = this.SB_LoadChara( 17, true);
                this.SB_SetChara( m_canon, new Vector2(5f, 5f), 180);

                this.m_lucy = this.SB_LoadChara( 12, true);
                this.SB_SetChara( m_lucy, new Vector2(3f, 5f), 270);
                // Hidden at load so that m_lucy first appears through the warp-in of Action_10.
                this.SB_SetHide( m_lucy, true, true );

                this.SB_SetChara( m_player, new Vector2(5f, 1f), 180);

                this.SB_SetEventCamera( true, new Vector2(5.0f, 5.5f  ), true, true, true );
                this.SB_ChangeBgm( 12 ); // ロビー

                // The player walks from y 1 to y 3, stopping below m_canon before the scene fades
                // in.
                this.SB_CharaCtrl_WALK( m_player, new Vector2(5.0f, 3.0f), 2.0f, false );
            }
        );
    }
    private void SetEventAct()
    {
        // イベント順に記入
        this.SetScriptAction( this.FadeIn );
        this.SetScriptAction( this.Action_00 );
        this.SetScriptAction( this.WaitTime_01 );
        this.SetScriptAction( this.Action_01 );
        this.SetScriptAction( this.Talk_00 );

        this.SetScriptAction( this.Action_10 );
        this.SetScriptAction( this.Action_10_1 );
        // A short pause separates the two emotions from the turns, so the turns read as a reaction
        // to the arrival.
        this.SetScriptAction( this.WaitTime_005 );
        this.SetScriptAction( this.Action_10_2 );
        this.SetScriptAction( this.Talk_10 );

        this.SetScriptAction( this.Action_11 );
        this.SetScriptAction( this.Talk_11 );

        // The list stops here; the rest is queued once the dialog answers.
        this.SetScriptAction( this.Action_Select );
    }
    private void Action_00()
    {
        this.SB_SetEmotion( this.m_canon, 2, true );
    }

    private void Action_01()
    {
        this.SB_CharaCtrl_TURN( m_canon, m_player, 0.5f, true );
    }

    /// <summary>
    /// 会話０：
    /// </summary>
    private void Talk_00()
    {
        this.SetEvenTable( 1578 );
    }



    private void Action_10()
    {
        this.SB_CharaCtrl_WARP_WIZ( m_lucy, true );
    }
    private void Action_10_1()
    {
        this.SB_SetEmotion( m_player, 2, false );
        this.SB_SetEmotion( m_canon, 2, true );
    }
    private void Action_10_2()
    {
        // Both the player and m_canon turn toward m_lucy's spot, so their facing matches her
        // arrival before talk 1589.
        this.SB_CharaCtrl_TURN( m_player, m_lucy, 0.4f, false );
        this.SB_CharaCtrl_TURN( m_canon, m_lucy, 0.4f, true );
    }

    private void Talk_10()
    {
        this.SetEvenTable( 1589 );
    }
    private void Action_11()
    {
        this.SB_CharaCtrl_WARP_OUT( m_lucy, true , false);
    }
    /// <summary>
    /// 会話：
    /// </summary>
    private void Talk_11()
    {
        this.SetEvenTable( 1615 );
    }

    private void Action_Select()
    {
        SB_StartDialog( ( int select ) =>
            {
                m_nSelect   = select;
                SetScriptAction( this.SetEventAct_SelectAfter );
            },
            new string[] { string.Empty, "DEAR_C013_001_Q_00", "DEAR_C013_001_Q_01" ,"DEAR_C013_001_Q_02"}
        );
    }
    private void SetEventAct_SelectAfter()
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
        // Answers 0, 1 and 2 select talks 1617, 1622 and 1627; an unmatched answer passes 0.
        int nIndex  = 0;
        switch( m_nSelect ){
        case 0:
            nIndex  = 1617;
            break;
        case 1:
            nIndex  = 1622;
            break;
        case 2:
            nIndex  = 1627;
            break;
        }
        this.SetEvenTable( nIndex );
    }

    /// <summary>
    ///  親密度加算　終了
    /// </summary>
    private void SetEndEvent()
    {
        // 親密度を上げる
        int nHavorUp    = 0;
        // Answer 0 gives 50 to character 17, and answers 1 and 2 give 10.
        switch( m_nSelect ){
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
        this.SB_AddHavorable( 17 , nHavorUp );

        // The controllers are released before SB_EndEventdMapData, and its callback then returns
        // the player to its starting tile.
        this.m_canon.Release();
        this.m_lucy.Release();
        this.SB_EndEventdMapData( () => 
            {
                this.SB_SetChara( m_player, new Vector2(5f, 1f), 180);
                this.SB_ResetEventCamera( false );
            }
        );
    }




}
