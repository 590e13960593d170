/*
 * Opens the fishing contest at a festival. It looks up the current festival from the FestivalId
 * flag and loads the fishing map; once the map is ready, it places the rival anglers, the
 * spectators, the sponsor and the player and fixes the camera. After the opening talk it fades out
 * and releases every loaded character. It then sets the second-phase, play and entry flags, resets
 * the fishing points and restores the normal map with the player at a set spot.
 */
using UnityEngine;
using System.Collections.Generic;

public class CalendarEvent_FestivalStart_Fishing : CalendarEvent_Common
{
    private DBaccessor.FESTIVALINFO?    m_fi;
    /// <summary>
    /// Sponsor loaded from the festival row. It is also held in m_charCtrlList, so it is released
    /// with the others.
    /// </summary>
    private BlgCharController   m_Sam = null;
    private int                 m_nfestivalId;

    List<BlgCharController> m_charCtrlList = new List<BlgCharController>();

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CalendarEvent_FestivalStart_Fishing()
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
        this.m_nfestivalId = EventManager.GetInstance().GetFlagValue((int)GTFLAG.FestivalId);
        this.m_fi = g_db.FestivalInfo[this.m_nfestivalId];
        SB_LoadEventMapData((int)MAP_EVENT.FESTIVAL_FISHING, LoadCharacter);
    }

    /// <summary>
    /// イベントの動き
    /// </summary>
    private void SetEventAct()
    {
        SetScriptAction(FadeIn);
        SetScriptAction(Talk_00);
		// This fade out hides the character release and map change in EndEvent, and the last fade
		// in shows the restored map.
		SetScriptAction(FadeOut);
        SetScriptAction(EndEvent);
        SetScriptAction(FadeIn);
    }

    /// <summary>
    /// 会話：開会の挨拶
    /// </summary>
    private void Talk_00()
    {
        SetEvenTable( (int)EVENT_ID.FESTIVAL_FISHING_START);
	}

    /// <summary>
    /// イベントの終了処理
    /// </summary>
    private void EndEvent()
    {
        // Every character this event loaded is in the list, so releasing the list frees rivals,
        // spectators and the sponsor alike. The player is never added.
        foreach( BlgCharController charCntl in this.m_charCtrlList)
        {
            charCntl.Release();
        }
        this.m_charCtrlList.Clear();

        EventManager.GetInstance().SetFlag( (int)GTFLAG.FishingSecondPhase);
        EventManager.GetInstance().SetFlag( this.m_fi.Value.play_eventflag_id);
        EventManager.GetInstance().SetFlag( this.m_fi.Value.entry_eventflag_id);
        EventManager.GetInstance().ResetFishingPoint();

        // マップの復帰
        SB_EndEventdMapData( () => 
        {
            SB_SetChara( this.m_player, new Vector2( 17.5f, 16.0f), 0);
            SB_ResetEventCamera( false);
        });
    }

    /// <summary>
    /// 釣りのキャラクターのロード
    /// </summary>
    private void LoadCharacter()
    {
        // アニメーションの設定
        int[] camIvent = new int[3]
        {
            (int)CHARA_EVENT.FISHING_MALE_RANK_00
          , (int)CHARA_EVENT.FISHING_MALE_RANK_01
          , (int)CHARA_EVENT.FISHING_MALE_RANK_02
        };

        this.m_charCtrlList.Clear();

        int i=0;
        foreach( DBaccessor.FESTIVALINFO_RIVAL rivalInfo in this.m_fi.Value.rival)
        {
            // 男のロード
            BlgCharController charCntl  = SB_LoadChara( rivalInfo.npc_id, true);

            // Rivals take the three fixed positions in order, so the rival list is expected to
            // have at most three entries.
            SB_SetCharaEventPos( charCntl, camIvent[i], 0.0f, 0.0f, -1, true );
            this.m_charCtrlList.Add( charCntl );

            ++i;
        }

        // 観客たちのロード
        foreach( DBaccessor.FESTIVALINFO_SPECTATOR spectatorInfo in this.m_fi.Value.spectator)
        {
            BlgCharController charCntl = this.SB_LoadChara( spectatorInfo.npc_id, true);
            // Spectators stand at the coordinates stored in the festival row, all facing direction
            // 90.
            SB_SetChara( charCntl, new Vector2(spectatorInfo.pos_x, spectatorInfo.pos_y), 90);
            this.m_charCtrlList.Add( charCntl );
        }

        // スポポン議員のロード
        this.m_Sam  = SB_LoadChara( this.m_fi.Value.sponsor_id, true);
        SB_SetCharaEventPos( this.m_Sam , (int)CHARA_EVENT.FISHING_SAM, 0.0f, 0.0f, -1, true);
        this.m_charCtrlList.Add( this.m_Sam );

        // プレイヤーキャラの位置決め
        SB_SetCharaEventPos( this.m_player, (int)CHARA_EVENT.FISHING_PLAYER, 0.0f, 0.0f, -1, true);

        // カメラの設定
        SB_SetEventCamera( true, new Vector2(20.5f, 18.0f), true, true, true);
    }
}
