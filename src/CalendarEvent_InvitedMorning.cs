/*
 * Plays a partner's reply to an anniversary invitation at the partner's house. It picks the
 * partner, moves the clock to 9:00 if it is earlier, and loads the house map with the two facing
 * each other. After the reply dialogue for the invite type, it sets the invite flags, records the
 * promised anniversary and restores the map.
 */
using UnityEngine;

/// <summary>
/// イベント：お誘い返事イベント
/// </summary>
public class CalendarEvent_InvitedMorning : CalendarEvent_Common
{
    private BlgCharController   m_charaPartner;
    private int                 m_nInviteType;
    private int                 m_nCharaId;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CalendarEvent_InvitedMorning()
    {
    }

    /// <summary>
    /// イベントアクションの初期設定
    /// </summary>
    protected override void _Start()
    {
        SetScriptAction(FadeOut);
        SetScriptAction(SetInitialise);
    }

    /// <summary>
    /// 初期化設定
    /// </summary>
    private void SetInitialise()
    {
        SetScriptAction(SetStartData);
        SetScriptAction(SetEventAct);
    }

    /// <summary>
    /// 初期設定
    /// </summary>
    private void SetStartData()
    {
        // arg_d is the invite type 0, 1 or 2, and it selects both the reply dialogue and the flags
        // set in EndEvent.
        this.m_nInviteType = arg_d;

        // An arg_f of 1 takes the character from arg_a; otherwise the current partner is used.
        if( arg_f != 1)        // スクリプト
        {
            this.m_nCharaId = EventManager.GetInstance().GetPartnerID();
        }
        else                   // イベント
        {
            this.m_nCharaId = arg_a;
        }

        // Only moves the clock forward, so arriving after 9:00 keeps the current time.
        if( SB_CheckTimeIsOver( 9) == false)
        {
            SB_SetTime( 9, 0);    // 時間設定
        }

        SB_LoadEventMapData( (int)MAP_EVENT.CHARACTERHOUSE3, () => 
        {
            m_charaPartner = SB_LoadChara( this.m_nCharaId, true);
            // Both stand at the same anchor, the partner one unit left facing 270 and the player
            // one unit right facing 90, so they face each other.
            SB_SetCharaEventPos( this.m_charaPartner, (int)CHARA_EVENT.CHARACTERHOUSE3_PRAYER1, -1.0f, 0.0f, AnimationChara.RIGHT, false);        // 位置調整
            SB_SetCharaEventPos( this.m_player, (int)CHARA_EVENT.CHARACTERHOUSE3_PRAYER1, 1.0f, 0.0f, AnimationChara.LEFT, false);        // 位置調整
            SB_SetEventCameraMyHouse( (int)CHARA_EVENT.CHARACTERHOUSE4_KEEPER);       // カメラの設定
        });
    }

    /// <summary>
    /// イベントの動き
    /// </summary>
    private void SetEventAct()
    {
        SetScriptAction(FadeIn);
        SetScriptAction(Talk_00);
        SetScriptAction(FadeOut);
        SetScriptAction(EndEvent);
        SetScriptAction(FadeIn);
    }

    /// <summary>
    /// 会話：OK,NG返事
    /// </summary>
    private void Talk_00()
    {
        // The partner's partherevent column keys the EventEachPartner table, so each partner has
        // its own reply for each invite type.
        int partherEventId = g_db.CharDefine[this.m_nCharaId].partherevent;
        int invitedEventId = g_db.EventEachPartner.get_invitefestival_invited_event_id(partherEventId, this.m_nInviteType);
        SetEvenTable( invitedEventId);
    }

    /// <summary>
    /// イベントの終了処理
    /// </summary>
    private void EndEvent()
    {
        int partherEventId = g_db.CharDefine[this.m_nCharaId].partherevent;
        int invitationflag = g_db.EventEachPartner.get_invitefestival_invite_flag_id( partherEventId, this.m_nInviteType);
        EventManager.GetInstance().SetFlag( invitationflag);

        int flag = 0;
        switch (this.m_nInviteType)
        {
            case 0:
                flag = (int)GTFLAG.AnnifersaryPrayerOK1st;
                break;
            case 1:
                flag = (int)GTFLAG.AnnifersaryPrayerOK2nd;
                break;
            case 2:
                flag = (int)GTFLAG.AnnifersaryPrayerOK3rd;
                break;
            // Any other type leaves flag at 0, and that value is still passed to SetFlag.
            default:
                break;
        }
        EventManager.GetInstance().SetFlag(flag);

        EventManager.GetInstance().SetPromiseAnniversaryId( this.m_nInviteType);
        this.m_charaPartner.Release();

        SB_EndEventdMapData(() =>
        {
            SB_ResetEventCamera(false);
        });
    }
}
