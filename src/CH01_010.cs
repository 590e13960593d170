/*
 * Plays a two-part scene on event map 7. SetStartData places m_sam beside the player and hides
 * m_heruba and m_ana. In the first part, m_sam turns to the player, hands over item 851 and talks.
 * A scripted fade-out then covers Action_31, which hides m_sam, shows m_ana, and moves the camera
 * and changes the music, so the second part runs on the same map without reloading it. In the
 * second part m_ana walks away and m_heruba warps in. The player then holds item 851 until
 * SetEndEvent detaches it, releases all three characters and resets three flags.
 */
using UnityEngine;

public class CH01_010 : CH01_Common
{

    BlgCharController m_sam = null;
    BlgCharController m_heruba = null;
    BlgCharController m_ana = null;
    /// <summary>
    /// Only Action_50 sets this, and SetEndEvent passes it back to SB_CharaCtrl_DettachItem, so the
    /// attach must be queued before the end step, as SetEventAct does.
    /// </summary>
    BlgSprite m_holditem = null;

    protected override void _Start() {
        SetScriptAction( SB_FadeOutMapChange );
        SetScriptAction( SetInitialise );
    }

    void SetInitialise() {
        SetScriptAction( SetStartData );
        SetScriptAction( SetEventAct );
    }

    void SetStartData() {
        SB_LoadEventMapData( 7, delegate() {

            m_sam = SB_LoadChara( 19, true );
            SB_SetChara( m_sam, new Vector2( 4, 22 ), 180 );

            m_heruba = SB_LoadChara( 31, true );
            SB_SetHide( m_heruba, true, true );

            m_ana = SB_LoadChara( 9, true );
            SB_SetHide( m_ana, true, true );

            SB_SetChara( m_player, new Vector2( 6, 22 ), 180 );
            SB_SetEventCamera( true, new Vector2( 6, 24 ), true, true, true );
            SB_ChangeBgm( 12 );
        });
    }

    void Action_00() {
        SB_CharaCtrl_WALK( m_sam, new Vector2( 7, 23 ), 2, true );
    }

    void Action_01() {
        SB_CharaCtrl_TURN( m_sam, 160, 0.4f, true, true );
    }

    void SetEventAct() {

        SetScriptAction( FadeIn );

        SetScriptAction( Talk_00 );
        SetScriptAction( Action_10 );
        SetScriptAction( Talk_10 );
        SetScriptAction( Action_20 );
        SetScriptAction( Action_20_1 );
        SetScriptAction( Action_21 );
        SetScriptAction( Action_22 );
        SetScriptAction( Talk_20 );
        // Action_30 and SB_FadeOutMapChange darken the screen first, so that Action_31 swaps the
        // characters, camera and music while nothing is visible.
        SetScriptAction( Action_30 );
        SetScriptAction( SB_FadeOutMapChange );
        SetScriptAction( Action_31 );
        SetScriptAction( WaitTime_01 );
        SetScriptAction( FadeIn );
        SetScriptAction( WaitTime_01 );
        SetScriptAction( Talk_30 );
        SetScriptAction( Action_40 );
        SetScriptAction( WaitTime_01 );
        SetScriptAction( Action_41 );
        SetScriptAction( Action_42 );
        SetScriptAction( Talk_40 );
        SetScriptAction( Action_50 );
        SetScriptAction( Talk_50 );

        SetScriptAction( SB_FadeOutEv );
        SetScriptAction( SetEndEvent );
        SetScriptAction( FadeIn );

    }

    void Talk_00() {
        SetEvenTable( 136 );
    }

    void Action_10() {
        SB_CharaCtrl_TURN( m_sam, m_player, 0.5f );
    }

    void Talk_10() {
        SetEvenTable( 140 );
    }

    void Action_20() {
        SB_CharaCtrl_TURN( m_player, m_sam, 0.5f );
    }

    void Action_20_1() {
    }

    void Action_20_2() {
    }

    void Action_21() {
        SB_PresentActionEx( m_sam, m_player, 851, 1, true, 24, true, false );
    }

    void Action_22() {
    }

    void Talk_20() {
        SetEvenTable( 144 );
    }

    void Action_30() {
        SB_FadeOutEx( 1.2f, false );
    }

    void Action_31() {

        SB_SetHide( m_sam, true, true );

        SB_SetHide( m_ana, false, false );
        SB_SetChara( m_ana, new Vector2( 8, 22 ), 90 );

        SB_SetChara( m_player, new Vector2( 6, 22 ), 270 );

        SB_SetEventCamera( true, new Vector2( 7.5f, 23.5f ), true, true, true );
        SB_ChangeBgm( 3 );
    }

    void Talk_30() {
        SetEvenTable( 149 );
    }

    void Action_40() {
        SB_CharaCtrl_WALK( m_ana, new Vector2( 8, 32 ), 3, false );
    }

    void Action_41() {
        // m_heruba has been hidden since SetStartData. It is placed at (8, 22), the spot m_ana
        // left in Action_40 when walking to (8, 32), and then warps in.
        SB_SetChara( m_heruba, new Vector2( 8, 22 ), 90 );
        SB_CharaCtrl_WARP_CORO( m_heruba, true );
    }

    void Action_42() {
        SB_CharaCtrl_TURN( m_heruba, m_player, 0.5f, false );
        SB_CharaCtrl_TURN( m_player, m_heruba, 0.5f, true );
    }

    void Talk_40() {
        SetEvenTable( 154 );
    }

    void Action_50() {
        SB_CharaCtrl_MOTION( m_player, 63, true );
        // The returned sprite is kept so that SetEndEvent can detach this same item from the
        // player.
        m_holditem = SB_CharaCtrl_AttachItem( m_player, 851, 0.5f );
    }

    void Talk_50() {
        SetEvenTable( 156 );
    }

    void SetEndEvent() {

        // Detaching first undoes Action_50 while the screen is still dark from SB_FadeOutEv.
        SB_CharaCtrl_DettachItem( m_player, m_holditem );

        m_sam.Release();
        m_heruba.Release();
        m_ana.Release();

        EventManager.GetInstance().ResetFlag(1890);
        EventManager.GetInstance().ResetFlag(1892);
        EventManager.GetInstance().ResetFlag(1893);

        SB_EndEventdMapData(delegate() {
            SB_ResetEventCamera( false );
        });
    }
}
