/*
 * Plays a map 25 scene. Characters 16, 23 and 24 stand in a row below character 17 (m_canon), walk
 * off toward the bottom and vanish with sound 59, leaving the player to step up and face m_canon.
 * A two-option dialog follows and its answer is stored in m_nSelect. The reply talk is the same
 * either way; only the affection given to character 17 depends on the answer. All four controllers
 * are released at the end and the player is put back at (5, 1).
 */
using UnityEngine;


/// <summary>
/// キャノンの部屋
/// </summary>
public class C013_002 : Dear_Common
{
    private BlgCharController m_canon;                // キャノン
    private BlgCharController m_jin;
    private BlgCharController m_beth;
    private BlgCharController m_dan;


    private int                                    m_nSelect;


    public C013_002() : base()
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
                this.m_canon = this.SB_LoadChara( 17, true);
                this.SB_SetChara( m_canon, new Vector2(5f, 5f), 0);

                // The three visitors stand in a row at y 4, from x 4 to x 6, all facing 180, one
                // tile below m_canon.
                m_jin = this.SB_LoadChara( 16, false);
                this.SB_SetChara( m_jin, new Vector2(6f, 4f), 180);

                this.m_beth = this.SB_LoadChara( 23, false);
                this.SB_SetChara( m_beth, new Vector2(5f, 4f), 180);

                this.m_dan = this.SB_LoadChara( 24, false);
                this.SB_SetChara( m_dan, new Vector2(4f, 4f), 180);

                this.SB_SetChara( m_player, new Vector2(3f, 2f), 180);

                this.SB_SetEventCamera( true, new Vector2(5.0f, 5.5f  ), true, true, true );
                this.SB_ChangeBgm( 3 );
            }
        );
    }
    private void SetEventAct()
    {
        // イベント順に記入
        this.SetScriptAction( this.FadeIn );
        this.SetScriptAction( this.Action_00 );
        this.SetScriptAction( this.Talk_00 );

        this.SetScriptAction( this.Action_10 );
        this.SetScriptAction( this.Action_11 );
        this.SetScriptAction( this.Action_12 );
        this.SetScriptAction( this.Action_13 );
        this.SetScriptAction( this.Action_14 );
        this.SetScriptAction( this.Talk_10 );

        this.SetScriptAction( this.Action_Select );
    }

    private void Action_00()
    {
    }

    /// <summary>
    /// 会話０：
    /// </summary>
    private void Talk_00()
    {
        this.SetEvenTable( 1632 );
    }

    private void Action_10()
    {
        // m_dan and m_beth head straight down to y 0 while m_jin takes a separate path: (6, 2)
        // here, then (5, 2) and (5, 1) in the next two steps.
        this.SB_CharaCtrl_WALK( m_dan, new Vector2(4f, 0f), 2f, false );
        this.SB_CharaCtrl_WALK( m_beth, new Vector2(5f, 0f), 2f, false );
        this.SB_CharaCtrl_WALK( m_jin, new Vector2(6f, 2f), 2f, true );
    }

    private void Action_11()
    {
        this.SB_CharaCtrl_WALK( m_jin, new Vector2(5f, 2f), 2f, true );
    }

    private void Action_12()
    {
        this.SB_CharaCtrl_WALK( m_jin, new Vector2(5f, 1f), 2f, true );
    }

    private void Action_13()
    {
        // Sound 59 plays and all three are hidden together once m_jin reaches (5, 1); the player
        // then walks from (3, 2) up to (3, 5).
        this.SB_PlaySe( 59 );
        this.SB_SetHide( this.m_dan, true , true);
        this.SB_SetHide( this.m_beth, true , true);
        this.SB_SetHide( this.m_jin, true , true);

        this.SB_CharaCtrl_WALK( m_player, new Vector2(3f, 5f), 2f, true );
    }

    private void Action_14()
    {
        // The player and m_canon turn to face each other over 0.4.
        this.SB_CharaCtrl_TURN( m_player, m_canon, 0.4f, false );
        this.SB_CharaCtrl_TURN( m_canon, m_player, 0.4f, true );
    }
    private void Talk_10()
    {
        this.SetEvenTable( 1645 );
    }

    private void Action_Select()
    {
        SB_StartDialog( ( int select ) =>
            {
                // The answer is saved here for SetEndEvent; Talk_20 does not read it.
                m_nSelect   = select;
                SetScriptAction( this.SetEventAct_SelectAfter );
            },
            new string[] { string.Empty, "DEAR_C013_002_Q_00", "DEAR_C013_002_Q_01" }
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
        // Every answer gets the same talk, 1654.
        this.SetEvenTable( 1654 );
    }

    /// <summary>
    ///  親密度加算　終了
    /// </summary>
    private void SetEndEvent()
    {
        // 親密度を上げる
        int nHavorUp    = 0;
        // Answer 0 adds 50 to character 17 and answer 1 adds 10.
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

        // All four controllers are freed before the map data ends; none of these fields may be
        // used after this.
        this.m_canon.Release();
        this.m_jin.Release();
        this.m_beth.Release();
        this.m_dan.Release();

        this.SB_EndEventdMapData( () => 
            {
                // The player is returned to (5, 1) facing 180 on the map that loads next.
                this.SB_SetChara( m_player, new Vector2(5f, 1f), 180);
                this.SB_ResetEventCamera( false );
            }
        );
    }




}
