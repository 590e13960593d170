/*
 * Plays a stadium scene on map 3. Character 17 (m_canon) talks with the player, then character 12
 * (m_lucy) appears, plays a motion, the item sprite beside her fades, and she warps out. The scene
 * ends on a three-option dialog whose callback stores the answer in m_nSelect and only then queues
 * the follow-up steps, so Talk_20 and SetEndEvent both read the same stored choice. SetEndEvent
 * turns that choice into affection for character 17, releases both controllers and the item
 * sprite, and returns from the event map.
 */
using UnityEngine;


/// <summary>
/// スタジアム内　キャノン
/// </summary>
public class C013_000 : Dear_Common
{
    private BlgCharController m_canon;                // キャノン
    private BlgCharController m_lucy;


    /// <summary>
    /// Holds the index reported by the dialog. Values 0, 1 and 2 are mapped in Talk_20 and
    /// SetEndEvent; any other value leaves their locals at 0.
    /// </summary>
    private int                                    m_nSelect;
    /// <summary>
    /// Item sprite 218, created on the tile next to m_lucy's spot; it is faded by Action_12_2 and
    /// freed in SetEndEvent.
    /// </summary>
    private BlgSprite                              m_iteam;


    public C013_000() : base()
    {
    }

    protected override void _Start()
    {
        // The screen goes dark first, so the map load and character placement in SetStartData
        // happen out of view.
        SetScriptAction(this.FadeOut);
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
        this.SB_LoadEventMapData( 3, () =>
            {
                this.m_canon  = this.SB_LoadChara( 17, true);
                this.SB_SetChara( m_canon, new Vector2(20f, 42f), 90);
                this.SB_SetCharaEffectEx( m_canon, 26, true ,false);

                this.m_lucy = this.SB_LoadChara( 12, true);
                this.SB_SetChara( m_lucy, new Vector2(19f, 41f), 210);
                // m_lucy is loaded hidden beside the item and is only shown by the warp-in in
                // Action_10.
                this.SB_SetHide( m_lucy, true, true );

                this.SB_SetChara( m_player, new Vector2(23f, 41f), 90);

                m_iteam = SB_CreateMapSpriteItem(218, new Vector2(19f, 42f), 0.3f, 0, false);


                this.SB_SetEventCamera( true, new Vector2(20.5f, 42.5f  ), true, true, true );
                // The player walks from x 23 to x 21, stopping beside m_canon as the scene opens.
                this.SB_CharaCtrl_WALK( m_player, new Vector2(21.0f, 41.0f), 3.0f, false );

            }
        );
    }
    private void SetEventAct()
    {
        // イベント順に記入
        this.SetScriptAction( this.FadeIn );
        this.SetScriptAction( this.WaitTime_01 );
        this.SetScriptAction( this.Action_00 );
        this.SetScriptAction( this.Talk_00 );

        this.SetScriptAction( this.Action_10 );
        this.SetScriptAction( this.Talk_10 );
        this.SetScriptAction( this.Action_11 );
        this.SetScriptAction( this.Talk_11 );

        this.SetScriptAction( this.Action_12 );
        this.SetScriptAction( this.Action_12_1 );
        this.SetScriptAction( this.WaitTime_005 );
        this.SetScriptAction( this.Action_12_2 );
        this.SetScriptAction( this.WaitTime_01 );
        this.SetScriptAction( this.Talk_12 );

        this.SetScriptAction( this.Action_13 );
        this.SetScriptAction( this.Talk_13 );

        // The sequence ends at the dialog; the remaining steps are added only from its callback.
        this.SetScriptAction( this.Action_Select );
    }
    private void Action_00()
    {
        this.SB_CharaCtrl_TURN( m_player, m_canon, 0.5f, true );
    }
    /// <summary>
    /// 会話００：
    /// </summary>
    private void Talk_00()
    {
        this.SetEvenTable( 1523 );
    }


    private void Action_10()
    {
        this.SB_CharaCtrl_WARP_WIZ( m_lucy, true );
    }
    private void Talk_10()
    {
        this.SetEvenTable( 1540 );
    }


    private void Action_11()
    {
        this.SB_CharaCtrl_TURN( m_player, m_lucy, 0.3f, false );
    }
    /// <summary>
    /// 会話：
    /// </summary>
    private void Talk_11()
    {
        this.SetEvenTable( 1546 );
    }

    private void Action_12()
    {
        // m_lucy turns to a fixed 180 degree heading rather than toward a character before motion
        // 60 plays.
        this.SB_CharaCtrl_TURN( m_lucy, 180f, 0.3f, true, true );
    }
    private void Action_12_1()
    {
        this.SB_CharaCtrl_MOTION( m_lucy, 60, false );
    }
    private void Action_12_2()
    {
        // The item sprite fades over 0.6 after the motion, with a short wait between the two
        // steps.
        this.SB_HideMapSprite( m_iteam, true, false, 0.6f );
    }

    private void Talk_12()
    {
        this.SetEvenTable( 1558 );
    }

    private void Action_13()
    {
        this.SB_CharaCtrl_WARP_OUT( m_lucy, true , false);
    }
    /// <summary>
    /// 会話：
    /// </summary>
    private void Talk_13()
    {
        this.SetEvenTable( 1561 );
    }

    private void Action_Select()
    {
        SB_StartDialog( ( int select ) =>
            {
                m_nSelect   = select;
                // Queued from inside the callback, so nothing after the dialog runs until an
                // answer has been stored.
                SetScriptAction( this.SetEventAct_SelectAfter );
            },
            new string[] { string.Empty, "DEAR_C013_000_Q_00", "DEAR_C013_000_Q_01" ,"DEAR_C013_000_Q_02"}
        );
    }
    private void SetEventAct_SelectAfter()
    {
        //イベント順
        this.SetScriptAction(this.Talk_20);
        this.SetScriptAction(this.Action_30);
        this.SetScriptAction(this.Action_31);

        this.SetScriptAction(this.SB_FadeOutEv);
        this.SetScriptAction(this.SetEndEvent);
        this.SetScriptAction(this.FadeIn);
    }
    /// <summary>
    /// 会話：
    /// </summary>
    private void Talk_20()
    {
        // Answer 0 picks talk 1566, answer 1 picks 1570 and answer 2 picks 1574; any other value
        // passes 0.
        int nIndex  = 0;
        switch( m_nSelect ){
        case 0:
            nIndex  = 1566;
            break;
        case 1:
            nIndex  = 1570;
            break;
        case 2:
            nIndex  = 1574;
            break;
        }
        this.SetEvenTable( nIndex );
    }
    private void Action_30()
    {
        this.SB_CharaCtrl_WARP_OUT( m_canon, true , false);
    }
    private void Action_31()
    {
        this.SB_SetEmotion(m_player, 11, true);
        this.SB_CharaCtrl_MOTION( m_player, 84, true );
    }
    /// <summary>
    ///  親密度加算　終了
    /// </summary>
    private void SetEndEvent()
    {
        // 親密度を上げる
        int nHavorUp    = 0;
        // For example, answer 0 adds 50 to character 17, answers 1 and 2 add 10, and anything else
        // adds 0.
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

        // Both controllers and the sprite are freed before the map data ends; none of these fields
        // may be used after this.
        this.m_canon.Release();
        this.m_lucy.Release();

        this.SB_ReleaseMapSprite( m_iteam );
        this.SB_EndEventdMapData( () => 
            {
                this.SB_ResetEventCamera( false );
            }
        );
    }

}
