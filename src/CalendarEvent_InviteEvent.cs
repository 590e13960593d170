/*
 * Asks the player whether to invite a character to an anniversary. It plays the anniversary talk
 * for the invite type, then shows a two-choice dialog. Choosing to invite plays that character's
 * invitation dialogue and sets the same invite, OK and promise records as the reply event.
 * Choosing later hands the character to SB_SetNextTalkEvent_ForCancel. Both paths are queued from
 * inside the dialog callback, so they run after the selection.
 */
using UnityEngine;

/// <summary>
/// イベント：記念日お誘いイベント
/// </summary>
public class CalendarEvent_InviteEvent : CalendarEvent_Common
{
    private int  m_nInviteType;
    private int  m_nCharaId;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CalendarEvent_InviteEvent()
    {
    }

    /// <summary>
    /// イベントアクションの初期設定
    /// </summary>
    protected override void _Start()
    {
        this.m_nCharaId = arg_a;
        // arg_e is the invite type, and EndEvent2 passes arg_e directly, which is the same value.
        this.m_nInviteType = arg_e;

        SetScriptAction(Talk_00);
        SetScriptAction(Select_Entry);
    }

    /// <summary>
    /// 会話：イベント発生時
    /// </summary>
    private void Talk_00()
    {
        // Starts as the type 1 talk, so a type outside the three cases still plays something.
        int id = (int)EVENT_ID.ANNIVERSARY_TYPE1;
        switch( this.m_nInviteType)
        {
            case (int)EVENT_ANNIVERSARYTYPE.TYPE1:
                id = (int)EVENT_ID.ANNIVERSARY_TYPE1;
                break;
            case (int)EVENT_ANNIVERSARYTYPE.TYPE2:
                id = (int)EVENT_ID.ANNIVERSARY_TYPE2;
                break;
            case (int)EVENT_ANNIVERSARYTYPE.TYPE3:
                id = (int)EVENT_ID.ANNIVERSARY_TYPE3;
                break;
        }
        SetEvenTable( id);
    }

    /// <summary>
    /// 選択肢を出してどちらを選択するか
    /// </summary>
    private void Select_Entry()
    {
        // The first entry is the question key and the next two are the choices. Invite types 1 and
        // 2 swap in their own question, and all others keep the first one.
        string[] texts = new string[3] { "CALENDAR_A05_010_Q_00", "CHOICE_INVITE_A1", "CHOICE_INVITE_A2" };
        switch (this.m_nInviteType)
        {
            case 1:
                texts[0] = "CALENDAR_A06_010_Q_00";
                break;
            case 2:
                texts[0] = "CALENDAR_A07_010_Q_00";
                break;
            default:
                break;
        }
        SB_StartDialog((int select) =>
        {
            // Only 0 and 1 queue a path; any other result queues nothing and the event ends after
            // the dialog.
            switch (select)
            {
                case 0:     // お誘い
                    SetScriptAction(AnniversaryInvite_Invite);
                    break;
                case 1:     // あとで
                    SetScriptAction(AnniversaryInvite_Cancel);
                    break;
            }
        }, texts);
    }

    /// <summary>
    /// 記念日の場合はこっち
    /// </summary>
    private void AnniversaryInvite_Invite()
    {
        SetScriptAction(Talk_10);
        SetScriptAction(EndEvent1);
    }

    /// <summary>
    /// お誘い平事
    /// </summary>
    private void Talk_10()
    {
        int flagpartherid = g_db.CharDefine[this.m_nCharaId].partherevent;
        int partherevent  = g_db.EventEachPartner.get_invitefestival_invite_event_id( flagpartherid, this.m_nInviteType);
        SetEvenTable( partherevent);
    }

    /// <summary>
    /// お誘いフラグの発生
    /// </summary>
    private void EndEvent1()
    {
        int flagpartherid  = g_db.CharDefine[this.m_nCharaId].partherevent;
        int invitationflag = g_db.EventEachPartner.get_invitefestival_invite_flag_id( flagpartherid, this.m_nInviteType);
        EventManager.GetInstance().SetFlag( invitationflag);        // 取得用のフラグ

        // Types 0, 1 and 2 map to the first, second and third OK flags. Any other type leaves 0,
        // which is still passed to SetFlag.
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
            default:
                break;
        }
        EventManager.GetInstance().SetFlag(flag);

        EventManager.GetInstance().SetPromiseAnniversaryId( this.m_nInviteType);
    }

    /// <summary>
    /// キャンセルの時はこちら
    /// </summary>
    private void AnniversaryInvite_Cancel()
    {
        SetScriptAction(EndEvent2);
    }

    /// <summary>
    /// キャンセル時の
    /// </summary>
    private void EndEvent2()
    {
        SB_SetNextTalkEvent_ForCancel( this.m_nCharaId, arg_e, false, false);
    }
}
