/*
 * Plays a map 26 scene centred on character 12 (m_lucy). The player walks in, and character 24
 * (m_dan) appears from below while character 26 (m_satomi) runs to meet him. A flash covers a
 * sound and a motion, and after a fade everyone is regrouped for a talk, then the two visitors
 * walk off and vanish. A three-option dialog picks one of three replies, a shared closing talk
 * follows, and the answer sets the affection added to character 12. All three controllers are
 * released and the player is put back at (5, 1).
 */
using UnityEngine;


/// <summary>
/// ロウカ　ルーシー
/// </summary>
public class C014_000 : Dear_Common
{
    private BlgCharController m_lucy;

    private BlgCharController m_satomi;
    private BlgCharController m_dan;

    private int                                    m_nSelect;

    public C014_000() : base()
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
        this.SB_LoadEventMapData( 26, () =>
            {
                // ルーシーの部屋
                this.m_lucy = this.SB_LoadChara( 12, true);
                this.SB_SetChara( m_lucy, new Vector2(3f, 5f), 270);

                this.m_dan = this.SB_LoadChara( 24, false);
                this.SB_SetChara( m_dan, new Vector2(4f, 0f), 180);
                // m_dan starts hidden at y 0 and is only shown in Action_10, together with sound
                // 59.
                this.SB_SetHide( m_dan, true, true );

                this.m_satomi = this.SB_LoadChara( 26, false);
                // m_satomi stands beside m_lucy at (4, 5), facing 90.
                this.SB_SetChara( m_satomi, new Vector2(4f, 5f), 90);


                this.SB_SetChara( m_player, new Vector2(5f, 1f), 180);

                this.SB_SetEventCamera( true, new Vector2(4f, 5.5f  ), true, true, true );
                this.SB_ChangeBgm( 12 ); // ロビー


                // The player walks from (5, 1) to (5, 4), next to the pair.
                this.SB_CharaCtrl_WALK( m_player, new Vector2(5.0f, 4.0f), 2.0f, false );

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
        // The flash-out and flash-in bracket Action_10_2, so sound 55, motion 48 and the instant
        // turns all happen during the flash.
        this.SetScriptAction( this.SB_FlashOutEv );
        this.SetScriptAction( this.Action_10_2 );
        this.SetScriptAction( this.SB_FlashIn );
        this.SetScriptAction( this.Talk_10 );
        // This fade-out hides the regrouping in Action_11 before the talk resumes.
        this.SetScriptAction( this.FadeOut );
        this.SetScriptAction( this.WaitTime_01 );
        this.SetScriptAction( this.Action_11 );
        this.SetScriptAction( this.WaitTime_02 );
        this.SetScriptAction( this.FadeIn );
        this.SetScriptAction( this.Talk_11 );

        this.SetScriptAction( this.Action_12 );
        this.SetScriptAction( this.Action_12_1 );
        this.SetScriptAction( this.Talk_12 );

        this.SetScriptAction( this.Action_Select );
    }
    private void Action_00()
    {
        this.SB_SetEmotion( m_lucy, 2, true );
    }

    private void Action_01()
    {
        this.SB_CharaCtrl_TURN( m_lucy, m_player, 0.5f, true );
    }

    /// <summary>
    /// 会話０：
    /// </summary>
    private void Talk_00()
    {
        this.SetEvenTable( 628 );
    }



    private void Action_10()
    {
        this.SB_PlaySe( 59 );
        this.SB_SetHide( m_dan, false, false );

        // m_dan steps one tile in at speed 0.7 while m_satomi runs from (4, 5) to (4, 2) at speed
        // 6 to meet him.
        this.SB_CharaCtrl_WALK( m_dan, new Vector2(4f, 1f), 0.7f, false );
        this.SB_CharaCtrl_RUN( m_satomi, new Vector2(4f, 2f), 6f, true );
    }
    private void Action_10_1()
    {
        this.SB_PlaySe( 93 );
    }
    private void Action_10_2()
    {
        this.SB_PlaySe( 55 );
        this.SB_CharaCtrl_MOTION( m_satomi, 48, false );
        
        // A turn time of 0 makes m_lucy and the player face m_dan at once while the flash covers
        // the screen.
        this.SB_CharaCtrl_TURN( m_lucy, m_dan, 0f, false );
        this.SB_CharaCtrl_TURN( m_player, m_dan, 0f, false );
    }

    private void Talk_10()
    {
        this.SetEvenTable( 658 );
    }
    private void Action_11()
    {
        this.SB_PlaySe( 100 );
        // m_satomi is set to STAY before the regroup, which puts the player at (5, 5) facing 0,
        // m_satomi at (4, 3) facing 270 and m_dan at (5, 3) facing 90.
        this.SB_CharaCtrl_STAY( m_satomi, false );

        this.SB_SetChara( m_player, new Vector2(5.0f, 5.0f), 0 );
        this.SB_SetChara( m_satomi, new Vector2(4.0f, 3.0f), 270 );
        this.SB_SetChara( m_dan, new Vector2(5.0f, 3.0f), 90 );
    }
    /// <summary>
    /// 会話：
    /// </summary>
    private void Talk_11()
    {
        this.SetEvenTable( 664 );
    }

    private void Action_12()
    {
        // Both visitors walk down to y 0, where m_dan entered, and are hidden together with sound
        // 59 in Action_12_1.
        this.SB_CharaCtrl_WALK( m_satomi, new Vector2(4.0f, 0.0f), 2.0f, false );
        this.SB_CharaCtrl_WALK( m_dan, new Vector2(5.0f, 0.0f), 2.0f, true );
    }
    private void Action_12_1()
    {
        this.SB_PlaySe( 59 );
        this.SB_SetHide( m_dan, true , true);
        this.SB_SetHide( m_satomi, true , true);
    }

    /// <summary>
    /// 会話：
    /// </summary>
    private void Talk_12()
    {
        this.SetEvenTable( 673 );
    }

    private void Action_Select()
    {
        SB_StartDialog( ( int select ) =>
            {
                m_nSelect   = select;
                // The rest of the scene is queued only from this callback, after the answer has
                // been stored.
                SetScriptAction( this.SetEventAct_SelectAfter );
            },
            new string[] { string.Empty, "DEAR_C014_000_Q_00", "DEAR_C014_000_Q_01" ,"DEAR_C014_000_Q_02"}
        );
    }
    private void SetEventAct_SelectAfter()
    {
        //イベント順
        this.SetScriptAction(this.Action_20);
        this.SetScriptAction(this.Talk_20);
        this.SetScriptAction(this.Action_30);
        this.SetScriptAction(this.Talk_30);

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
        int nIndex  = 0;
        // Answers 0, 1 and 2 pick talks 676, 679 and 682; other values pass 0.
        switch( m_nSelect ){
        case 0:
            nIndex  = 676;
            break;
        case 1:
            nIndex  = 679;
            break;
        case 2:
            nIndex  = 682;
            break;
        }
        this.SetEvenTable( nIndex );
    }
    private void Action_30()
    {
        // After the chosen reply, m_lucy and the player turn to each other before the shared talk
        // 685.
        this.SB_CharaCtrl_TURN( m_lucy, m_player, 0.5f, false );
        this.SB_CharaCtrl_TURN( m_player, m_lucy, 0.5f, true );
    }

    /// <summary>
    /// 会話：
    /// </summary>
    private void Talk_30()
    {
        this.SetEvenTable( 685 );
    }
    /// <summary>
    ///  親密度加算　終了
    /// </summary>
    private void SetEndEvent()
    {
        // 親密度を上げる
        int nHavorUp    = 0;
        // Answer 0 adds 50 to character 12, and answers 1 and 2 add 10.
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
        this.SB_AddHavorable( 12 , nHavorUp );

        // All three controllers are freed before the map data ends; the callback then puts the
        // player back on the entry tile (5, 1) facing 180.
        this.m_lucy.Release();
        this.m_satomi.Release();
        this.m_dan.Release();
        this.SB_EndEventdMapData( () => 
            {
                this.SB_SetChara( m_player, new Vector2(5.0f, 1.0f), 180 );
                this.SB_ResetEventCamera( false );
            }
        );
    }




}
