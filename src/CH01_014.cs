/*
 * Plays the scene in which the player hands a gift to m_jake on map 2 and gets item 489 back.
 * Normally the character comes from EventManager's m_talkNPC and the IDs from arg_a and arg_b.
 * When arg_f is 1 they are fixed to 15 and 223, and Debuginit places the player first. SetEndEvent
 * uses up the handed item, calls SB_AddHavorable with 5 for m_charID, and resets flag 1886, the
 * flag CH01_013 sets.
 */
using UnityEngine;

/*
 * CH01_014 - ジェイクのプレゼント渡しイベント
 */
public class CH01_014 : CH01_Common
{

    BlgCharController m_jake = null;
    /// <summary>
    /// Both are filled in SetStartData and read later. m_itemID feeds both Action_00 and
    /// SetEndEvent, so the item shown as given and the item used up always share one ID.
    /// </summary>
    int m_charID;
    int m_itemID;

    protected override void _Start() {

        // デバッグ実行時
        if( arg_f == 1 ) {
            SetScriptAction( Debuginit );
            SetScriptAction( FadeIn );
            SetScriptAction( SetInitialise );
        } else {
            SetScriptAction( SetInitialise );
        }

    }

    void Debuginit(){

        SB_EndEventdMapData( 2, delegate() {
            SB_SetChara( m_player, new Vector2( 16, 27 ), 270);
        });
    }

    void SetInitialise() {
        SetScriptAction( SetStartData );
        SetScriptAction( SetEventAct );
    }

    void SetStartData() {

        // デバッグ実行時
        if( arg_f == 1 ) {

            m_jake = SB_LoadChara( 15, true );
            SB_SetChara( m_jake, new Vector2( 17, 27 ) , 90 );
            m_charID = 15;
            m_itemID = 223;

        } else {

            m_jake = EventManager.GetInstance().m_talkNPC;
            m_charID = arg_a;
            m_itemID = arg_b;
        }
        
    }

    void SetEventAct() {

        SetScriptAction( Action_00 );
        SetScriptAction( WaitTime_01 );

        SetScriptAction( Talk_00 );

        SetScriptAction( Action_10 );
        SetScriptAction( WaitTime_01 );

        SetScriptAction( SB_FadeOutEv );
        SetScriptAction( SetEndEvent );
        SetScriptAction( FadeIn );
    }

    void Action_00() {

        PlayerController.GetInstance().m_hold.ResetHoldItem(m_player);
        SB_PresentAction_byPresent( m_player, m_jake, m_itemID, 24, true );
    }

    void Talk_00() {
        SetEvenTable( 227 );
    }

    void Action_10() {
        SB_PresentActionEx( m_jake, m_player, 489, 1, true, 24, true, false );
    }

    void SetEndEvent() {

        // 手渡ししたプレゼントは減らす
        SB_UseItem( m_itemID, 1 );

        SB_AddHavorable( m_charID, 5 );

        EventManager.GetInstance().ResetFlag(1886);

        SB_EndEventdMapData( 2, null );
    }

}
