/*
 * Plays a two-part scene on event map 7. The player walks up to m_takeru and m_sara and receives
 * items 310 and 775 from m_takeru. After a fade, Action_31 changes the music, hides both
 * characters and moves them to (0, 0), places m_apis at (5, 13) and turns the player to face it.
 * m_apis and then m_heruba warp in for a second dialogue. SetEndEvent then releases all four
 * characters, sets flag 1904, registers IDs 14, 22 and 32 and restores the map and camera.
 */
using UnityEngine;

public class CH01_012 : CH01_Common
{

    BlgCharController m_sara = null;
    BlgCharController m_takeru = null;
    /// <summary>
    /// m_apis and m_heruba are loaded hidden in SetStartData and are only placed when the second
    /// part needs them.
    /// </summary>
    BlgCharController m_apis = null;
    BlgCharController m_heruba = null;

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

            m_takeru = SB_LoadChara( 14, true );
            SB_SetChara( m_takeru, new Vector2( 6, 14 ), 180 );

            m_sara = SB_LoadChara( 22, true );
            SB_SetChara( m_sara, new Vector2( 5, 14 ), 180 );

            m_apis = SB_LoadChara( 32, true );
            SB_SetHide( m_apis, true, true );

            m_heruba = SB_LoadChara( 31, true );
            SB_SetHide( m_heruba, true, true );

            SB_SetChara( m_player, new Vector2( 12, 13 ), 90 );

            SB_SetEventCamera( true, new Vector2( 5, 16.5f ), true, true, true );
            SB_ChangeBgm( 1 );
        });
    }

    void SetEventAct() {

        SetScriptAction( FadeIn );

        SetScriptAction( Action_00 );
        SetScriptAction( Talk_00 );
        
        SetScriptAction( Action_10 );
        SetScriptAction( Action_11 );
        SetScriptAction( WaitTime_01 );
        SetScriptAction( Action_12 );
        SetScriptAction( Talk_10 );

        SetScriptAction( Action_20 );
        SetScriptAction( Action_21 );
        SetScriptAction( Talk_20 );

        SetScriptAction( Action_30 );
        // Action_30 and SB_FadeOutMapChange darken the screen so that the rearranging in Action_31
        // happens out of view.
        SetScriptAction( SB_FadeOutMapChange );
        SetScriptAction( Action_31 );
        SetScriptAction( WaitTime_01 );
        SetScriptAction( FadeIn );

        SetScriptAction( WaitTime_01 );
        SetScriptAction( Action_32 );
        SetScriptAction( Talk_30 );
        SetScriptAction( Action_40 );
        SetScriptAction( WaitTime_005 );
        SetScriptAction( Action_41 );
        SetScriptAction( Talk_40 );

        SetScriptAction( SB_FadeOutEv );
        SetScriptAction( SetEndEvent );
        SetScriptAction( FadeIn );

    }

    void Action_00() {

    }

    void Talk_00() {
        SetEvenTable( 177 );
    }

    void Action_10() {
        SB_SetCameraScroll( new Vector2( 5.5f, 14.5f ), 2, true, false );
        SB_CharaCtrl_WALK( m_player, new Vector2( 7, 13 ), 2, true );
    }

    void Action_11() {
        SB_SetEmotion( m_sara, 2, true );
    }

    void Action_12() {
        SB_CharaCtrl_TURN( m_player, m_takeru, 0.4f, false );
        SB_CharaCtrl_TURN( m_takeru, m_player, 0.5f, false );
        SB_CharaCtrl_TURN( m_sara, m_player, 0.5f, true );
    }

    void Talk_10() {
        SetEvenTable( 180 );
    }

    void Action_20() {
        SB_PresentActionEx( m_takeru, m_player, 310, 5, true, 0, false, false );
    }

    void Action_21() {
        SB_PresentActionEx( m_takeru, m_player, 775, 5, true, 0, true, true );
    }

    void Talk_20() {
        SetEvenTable( 191 );
    }

    void Action_30() {
        SB_FadeOutEx( 1.2f, false );
    }

    void Action_31() {

        SB_ChangeBgm( 21 );

        SB_SetHide( m_takeru, true, true );
        SB_SetHide( m_sara, true, true );

        // Both hidden characters are also moved to (0, 0), clear of (5, 13) and (5, 14), where
        // m_apis and m_heruba appear; (5, 14) was m_sara's starting spot.
        SB_SetChara( m_sara, new Vector2( 0, 0 ), 0);
        SB_SetChara( m_takeru, new Vector2( 0, 0 ), 0);

        SB_SetChara( m_apis, new Vector2( 5, 13 ), -90 );
        SB_CharaCtrl_TURN( m_player, 90, 0, true, true );

    }

    void Action_32() {
        SB_CharaCtrl_WARP_CORO( m_apis, true );
    }

    void Talk_30() {
        SetEvenTable( 194 );
    }

    void Action_40() {
        // m_heruba is placed at (5, 14), one step from m_apis at (5, 13), before it warps in;
        // Action_41 then turns m_apis toward it.
        SB_SetChara( m_heruba, new Vector2( 5, 14 ), 0 );
        SB_CharaCtrl_WARP_CORO( m_heruba, true );
    }

    void Action_41() {
        SB_CharaCtrl_TURN( m_apis, m_heruba, 0.5f, true );
    }

    void Talk_40() {
        SetEvenTable( 209 );
    }

    void SetEndEvent() {

        m_takeru.Release();
        m_sara.Release();
        m_apis.Release();
        m_heruba.Release();

        EventManager.GetInstance().SetFlag(1904);

        // m_heruba is the only character loaded here that is not registered in the picture book.
        SB_EntryPictureBook_Chara( 14, false );
        SB_EntryPictureBook_Chara( 22, false );
        SB_EntryPictureBook_Chara( 32, false );

        SB_EndEventdMapData(delegate() {
            SB_ResetEventCamera( false );
        });
    }
}
