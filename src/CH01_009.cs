/*
 * Plays a scene on event map 28 that starts after a fade-out. Inside the map-load callback,
 * SetStartData places m_satomi, a hidden m_naoko, the player and the camera. SetEventAct then
 * queues the scene's steps in order: dialogue tables alternate with turns, a sound, m_naoko
 * walking in, and a gift each way between the player and m_naoko. SetEndEvent runs after the
 * closing fade. It uses up item 1, releases both characters, updates three story flags, registers
 * character 25 and restores the map and camera.
 */
using UnityEngine;

public class CH01_009 : CH01_Common
{

    /// <summary>
    /// Both controllers stay null until the map-load callback in SetStartData fills them, so every
    /// later step depends on that callback having run.
    /// </summary>
    BlgCharController m_satomi = null;
    BlgCharController m_naoko = null;

    protected override void _Start() {
        SetScriptAction( FadeOut );
        SetScriptAction( SetInitialise );
    }

    void SetInitialise() {
        SetScriptAction( SetStartData );
        SetScriptAction( SetEventAct );
    }

    void SetStartData() {
        SB_LoadEventMapData( 28, delegate() {

            m_satomi = SB_LoadChara( 26, true );
            SB_SetChara( m_satomi, new Vector2( 7, 6 ), 0 );

            m_naoko = SB_LoadChara( 25, true );
            SB_SetChara( m_naoko, new Vector2( 8, 0 ), 180 );
            // m_naoko is placed hidden at (8, 0) and is only shown in Action_10, just before
            // walking to (8, 5).
            SB_SetHide( m_naoko, true, true );

            SB_SetChara( m_player, new Vector2( 7, 4 ), 180 );

            SB_SetEventCamera( true, new Vector2( 5.5f, 5.6f ), true, true, true );

        });
    }
    
    void SetEventAct() {

        SetScriptAction( FadeIn );

        SetScriptAction( Talk_00 );
        SetScriptAction( Action_10 );
        SetScriptAction( Action_11 );
        SetScriptAction( Talk_10 );

        SetScriptAction( Action_20 );
        SetScriptAction( Action_21 );
        SetScriptAction( Talk_20 );
        SetScriptAction( Action_30 );
        SetScriptAction( Talk_30 );

        SetScriptAction( SB_FadeOutEv );
        SetScriptAction( SetEndEvent );
        SetScriptAction( FadeIn );

    }

    void Talk_00() {
        SetEvenTable( 109 );
    }

    void Action_10() {
        SB_CharaCtrl_TURN( m_player, 0, 0.5f, false, false );
        SB_PlaySe(59);
        SB_SetHide(m_naoko, false,false);
        SB_CharaCtrl_WALK( m_naoko, new Vector2( 8, 5 ), 2 );
    }

    void Action_11() {
        SB_CharaCtrl_TURN( m_satomi, m_naoko, 0.4f , false );
        SB_CharaCtrl_TURN( m_player, m_naoko, 0.4f , false );
        SB_CharaCtrl_TURN( m_naoko, m_satomi, 0.4f );
    }

    void Talk_10() {
        SetEvenTable( 112 );
    }

    void Action_20() {
        SB_CharaCtrl_TURN( m_naoko, m_player, 0.4f );
    }

    void Action_21() {
        // The player gives item 1 here, the same ID that SB_UseItem(1, 1) uses up in SetEndEvent.
        SB_PresentActionEx( m_player, m_naoko, 1, 1, false, 24, true, false );
    }

    void Talk_20() {
        SetEvenTable( 119 );
    }

    void Action_30() {
        SB_PresentActionEx( m_naoko, m_player, 469, 1, true, 24, true, false );
    }

    void Talk_30() {
        SetEvenTable( 133 );
    }

    void SetEndEvent() {

        // The item use, the releases and the flag changes all run while the screen is still dark
        // from SB_FadeOutEv, before the last FadeIn.
        SB_UseItem( 1, 1 );

        m_satomi.Release();
        m_naoko.Release();

        EventManager.GetInstance().SetFlag(1892);
        EventManager.GetInstance().ResetFlag(1903);
        EventManager.GetInstance().ResetFlag(1880);
        SB_EntryPictureBook_Chara( 25, false );

        SB_EndEventdMapData(delegate() {
            SB_ResetEventCamera( false );
        });
    }
}
