/*
 * Plays a short scene on event map 2 in which m_jake starts in motion 46 beside the player. The
 * player shows an emotion and turns to m_jake. A fade-out then covers a sound and
 * SB_CharaCtrl_STAY on m_jake, so both happen while the screen is dark, before the dialogue.
 * SetEndEvent releases m_jake, sets flag 1886, registers ID 15 and restores the map.
 */
using UnityEngine;

public class CH01_013 : CH01_Common
{

    BlgCharController m_jake = null;

    protected override void _Start() {
        SetScriptAction( SB_FadeOutMapChange );
        SetScriptAction( SetInitialise );
    }

    void SetInitialise() {
        SetScriptAction( SetStartData );
        SetScriptAction( SetEventAct );
    }

    void SetStartData() {
        SB_LoadEventMapData( 2, delegate() {

            m_jake = SB_LoadChara( 15, true );
            SB_SetChara( m_jake, new Vector2( 17, 27 ) , 90 );
            // The motion is set inside the load callback, so m_jake is already in it when the
            // first FadeIn ends.
            SB_CharaCtrl_MOTION( m_jake, 46 , false );

            SB_SetChara( m_player, new Vector2( 15, 27 ), 0 );

            SB_SetEventCamera( true, new Vector2( 16.5f, 27.5f ), true, true, true );

            SB_ChangeBgm( 15 );
        });
    }

    void SetEventAct() {

        SetScriptAction( FadeIn );

        SetScriptAction( Action_00 );
        SetScriptAction( WaitTime_01 );
        SetScriptAction( Action_01 );
        SetScriptAction( FadeOut );
        SetScriptAction( Action_02 );
        SetScriptAction( WaitTime_02 );

        SetScriptAction( FadeIn );

        SetScriptAction( Talk_00 );

        SetScriptAction( SB_FadeOutEv );
        SetScriptAction( SetEndEvent );
        SetScriptAction( FadeIn );

    }

    void Action_00() {
        SB_SetEmotion( m_player, 2, true );
    }

    void Action_01() {

        SB_CharaCtrl_TURN( m_player, m_jake, 0.3f, false );
    }

    void Action_02() {
        SB_PlaySe( 100 );
        SB_CharaCtrl_STAY( m_jake, false );
    }

    void Talk_00() {
        SetEvenTable( 217 );
    }

    void SetEndEvent() {

        m_jake.Release();
        
        EventManager.GetInstance().SetFlag(1886);

        SB_EntryPictureBook_Chara( 15, false );

        SB_EndEventdMapData(delegate() {
            SB_ResetEventCamera( false );
                
        });

    }
}
