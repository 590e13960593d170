/*
 * Plays a scene on event map 7 in which the player meets m_elma and m_bob, who stand side by side
 * facing the same way. The camera scrolls as the player walks over. m_bob shows an emotion, and
 * both characters turn to the player, then to each other for a shared motion 81. m_elma then turns
 * back and performs motion 63. Talk_25 fills a tag in the talk window before its dialogue table
 * starts. SetEndEvent releases both characters, registers IDs 10 and 20 and restores the map and
 * camera.
 */
using UnityEngine;

public class CH01_011 : CH01_Common
{

    BlgCharController m_elma = null;
    BlgCharController m_bob = null;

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

            m_elma = SB_LoadChara( 10, true );
            // The two characters stand one unit apart at x 15.5 and 16.5, and the camera is
            // centred between them at x 16.
            SB_SetChara( m_elma, new Vector2( 15.5f, 23 ), 180 );

            m_bob = SB_LoadChara( 20, true );
            SB_SetChara( m_bob, new Vector2( 16.5f, 23 ), 180 );

            SB_SetChara( m_player, new Vector2( 9, 22 ), 270 );

            SB_SetEventCamera( true, new Vector2( 16, 26.5f ), true, true, true );
            SB_ChangeBgm( 3 );
        });
    }

    void SetEventAct() {

        SetScriptAction( FadeIn );

        SetScriptAction( Talk_00 );
        
        SetScriptAction( Action_10 );
        SetScriptAction( Action_11 );
        SetScriptAction( WaitTime_01 );
        SetScriptAction( Action_12 );
        SetScriptAction( Talk_10 );

        SetScriptAction( Action_20 );
        SetScriptAction( Action_21 );
        SetScriptAction( Action_22 );
        SetScriptAction( Talk_20 );
        
        SetScriptAction( Action_30 );
        SetScriptAction( Action_31 );
        SetScriptAction( Talk_25 );
 
        SetScriptAction( Talk_30 );

        SetScriptAction( SB_FadeOutEv );
        SetScriptAction( SetEndEvent );
        SetScriptAction( FadeIn );

    }

    void Talk_00() {
        SetEvenTable( 158 );
    }

    void Action_10() {
        SB_SetCameraScroll( new Vector2( 16,24 ), 2, true, false );
        SB_CharaCtrl_WALK( m_player, new Vector2( 14, 22 ), 2, true );
    }

    void Action_11() {
        SB_SetEmotion( m_bob, 2, true );
    }

    void Action_12() {
        SB_CharaCtrl_TURN( m_bob, m_player, 0.5f, true );
        SB_CharaCtrl_TURN( m_elma, m_player, 0.5f, true );
    }

    void Talk_10() {
        SetEvenTable( 161 );
    }

    void Action_20() {
        SB_CharaCtrl_TURN(m_bob, m_elma, 0.5f, true);
        SB_CharaCtrl_TURN(m_elma, m_bob, 0.5f, true);
    }

    void Action_21() {
        SB_CharaCtrl_MOTION( m_bob, 81, false );
        SB_CharaCtrl_MOTION( m_elma, 81, true );
    }

    void Action_22() {
        SB_CharaCtrl_TURN( m_elma, m_player, 0.3f, true );
    }

    void Talk_20() {
        SetEvenTable( 171 );
    }

    void Action_30() {
        SB_CharaCtrl_TURN( m_player, m_elma, 0.3f, true );
    }

    void Action_31() {
        SB_CharaCtrl_MOTION( m_elma, 63, true );
    }

    void Talk_25() {
        // The localized text for key QUEST_REWARD_MES04 goes into tag 16 of the talk window before
        // dialogue table 173 starts, so the tag is already filled when that table runs.
        string rewardWord = MessageData.GetLocal("QUEST_REWARD_MES04");
        UITalkWindow.GetInstance().TW_SetTagWord(16, rewardWord, 0);

        SetEvenTable( 173 );
    }

    void Talk_30() {
        SetEvenTable( 175 );
    }

    void SetEndEvent() {

        // The releases, the picture book entries and the map restore all run during the fade from
        // SB_FadeOutEv, before the closing FadeIn.
        m_elma.Release();
        m_bob.Release();

        SB_EntryPictureBook_Chara( 10, false );
        SB_EntryPictureBook_Chara( 20, false );

        SB_EndEventdMapData(delegate() {
            SB_ResetEventCamera( false );
        });
    }
}
