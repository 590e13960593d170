/*
 * Shows a two-choice dialog with text key UI_LIGHTHOUSE_01 and branches on the answer. Choice 0
 * queues a player motion, a sound, a map effect and the swap of the map object at (20, 29) for
 * object 34. It then queues SetInitialise, which loads map 6 with a hidden m_heruba who warps in
 * for dialogue. Choice 1 only resets the flag numbered by arg_d. All scene steps are queued from
 * inside the dialog callback, and SetEndEvent uses up item 851 and restores the map.
 */
using UnityEngine;

public class CH01_015 : CH01_Common
{

    BlgCharController m_heruba = null;

    protected override void _Start() {

        if( arg_f == 1 ) {
            SetScriptAction( Debuginit );
            SetScriptAction( FadeIn );
            SetScriptAction( SetConfirmLithography );
        } else {
            SetScriptAction( SetConfirmLithography );
        }
    }

    void Debuginit() {

        SB_EndEventdMapData( 6, delegate() {
            SB_SetChara( m_player, new Vector2( 21, 24 ), 180 );
        });
    }


    void SetConfirmLithography() {

        SB_StartDialogYN( delegate( int select ) {

            // Only 0 and 1 are handled; any other value queues no further step.
            switch( select ) {

                case 0:
                    SetScriptAction( SetEventUseLithography );
                    break;

                case 1:
                    SetScriptAction( SetEventChancel );
                    break;

            }

        }, new string[]{ "UI_LIGHTHOUSE_01" }, false );
    }

    void SetEventUseLithography() {

        SetScriptAction( Action_0 );
        SetScriptAction( WaitTime_005 );

        SetScriptAction( Action_1 );

        SetScriptAction( WaitTime_01 );

        SetScriptAction( Action_2 );
        SetScriptAction( WaitTime_03 );
        SetScriptAction( FadeOut );

        // SetInitialise is queued last, so the map load and dialogue come only after the object
        // swap and the fade-out.
        SetScriptAction( SetInitialise );

    }

    void Action_0() {
        SB_CharaCtrl_MOTION( m_player, 63, false );
    }

    void Action_1() {
        SB_PlaySe( 142 );
        SB_SetMapEffect( 22.5f, 27.5f, 44 , -0.5f );
    }

    void Action_2() {

        SB_SetMapObjHide( 20, 29 );
        SB_CreateMapObj( 20, 29, 34, true );

    }

    void SetEventChancel() {
        // 解除
        EventManager.GetInstance().ResetFlag( arg_d );
    }

    void SetInitialise() {
        SetScriptAction( SetStartData );
        SetScriptAction( SetEventAct );
    }

    void SetStartData() {

        // Flag 162 is set before the map load starts, on both the debug and the normal path.
        EventManager.GetInstance().SetFlag( 162 );

        SB_LoadEventMapData( 6, delegate() {

            m_heruba = SB_LoadChara( 31, true );
            SB_SetChara( m_heruba, new Vector2( 22, 25 ), 90 );

            SB_SetHide( m_heruba, true, true );

            SB_SetChara( m_player, new Vector2( 21, 25 ), 180 );
            SB_SetEventCamera( true, new Vector2( 21, 27 ), true, true, true );
        });
    }

    void SetEventAct() {

        SetScriptAction( FadeIn );

        SetScriptAction( Action_00 );

        SetScriptAction( WaitTime_02 );

        SetScriptAction( Action_10 );

        SetScriptAction( Talk_00 );

        SetScriptAction( FadeOut );

        SetScriptAction( SetEndEvent );
        SetScriptAction( FadeIn );
    }

    void Action_00() {
        SB_SetEmotion( m_player, 1, true );
    }

    void Action_10() {
        SB_CharaCtrl_WARP_CORO( m_heruba, true );
    }

    void Talk_00() {
        SetEvenTable( 232 );
    }

    void SetEndEvent() {

        SB_UseItem( 851, 1 );

        m_heruba.Release();

        SB_EndEventdMapData(delegate() {
            SB_ResetEventCamera( false );
        });
    }
}
