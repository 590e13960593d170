/*
 * Opens the dog race at a festival. It reads the player's race rank and the current festival from
 * flags, then loads the race map. Once the map is ready, it places the player's dog and each rival
 * owner with a dog, rolling each rival dog's level from the festival's point range. The queued
 * scene then fades in, plays the opening talk, the ready-go sign and a sound effect, and sets the
 * festival's play and entry flags. When the event finishes, EndEventProcess hands the four
 * collected racers to EventManager.DogRaceInit and shows a retire button that starts the retire
 * script.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// イベント：競争場・スポポン王者決定戦開催
/// </summary>
public class CalendarEvent_FestivalStart_Dograce : CalendarEvent_Common
{
    /// <summary>
    /// Festival row for the current festival id. SetStartData fills it before the map loads, and
    /// LoadCharacter and EndEvent read it with .Value, so they must run only after it is set.
    /// </summary>
    private DBaccessor.FESTIVALINFO?    m_fi;
    private int                         m_nfestivalId;
    /// <summary>
    /// Race rank from the DogRaceRank flag. It picks the set of event positions in LoadCharacter
    /// and is passed on to DogRaceInit.
    /// </summary>
    private int                         m_nRank;

    /// <summary>
    /// 犬の情報を一時保存しておく
    /// </summary>
    List<DogRaceCharaData> m_dogRaceDataList = new List<DogRaceCharaData>();

    List<BlgCharController> m_charCtrlList = new List<BlgCharController>();

    private struct DogRaceCharaData
    {
        public int charaID;
        public int charaAI;
        public int dogID;
        public int dogLv;

        /// <summary>
        /// For the player, only the character id is taken and the dog level is -1. For a rival, the
        /// level is the first index 0 to 9 whose DogRaceAnimal affection is above a roll in [min,
        /// max), or 0 if none is. With affections of 10, 20 and 30 and a roll of 15, the level is
        /// 1.
        /// </summary>
        public DogRaceCharaData( bool isPlayer
                               , int id=0, int ai=0, int dogid=0, int min=0, int max=0)
        {
            // プレイヤーなら犬のレースかどうかのみ設定
            if( isPlayer == true)
            {
                this.charaID = PlayerController.GetInstance().GetCharID();
                this.charaAI = 0;
                this.dogID   = (int)MASTER_ANIMAL_ID.DOG_RACE;
                this.dogLv   = -1;
            }
            else
            {
                this.charaID = id;
                this.charaAI = ai;
                this.dogID   = dogid;
                
                int lv = 0;
                int r = UnityEngine.Random.Range(min, max);
                for( int i=0; i<10; i++)
                {
                    if( r < g_db.DogRaceAnimal[i].affection)
                    {
                        lv = i;
                        break;
                    }
                }
                this.dogLv   = lv;
            }
        }
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CalendarEvent_FestivalStart_Dograce()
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
        this.m_nRank       = EventManager.GetInstance().GetFlagValue( (int)GTFLAG.DogRaceRank);
        this.m_nfestivalId = EventManager.GetInstance().GetFlagValue( (int)GTFLAG.FestivalId);
        this.m_fi          = g_db.FestivalInfo[this.m_nfestivalId];
        SB_LoadEventMapData( (int)MAP_EVENT.FESTIVAL_DOGRACE, LoadCharacter);
    }

    /// <summary>
    /// イベントの動き
    /// </summary>
    private void SetEventAct()
    {
        SetScriptAction(FadeIn);
        SetScriptAction(Talk_00);
        SetScriptAction(Action_00);
        SetScriptAction(WaitTime_04);
        SetScriptAction(Action_01);
        SetScriptAction(WaitTime_005);
        SetScriptAction(EndEvent);
    }

    /// <summary>
    /// 会話：開会の挨拶
    /// </summary>
    private void Talk_00()
    {
        SetEvenTable( (int)EVENT_ID.FESTIVAL_DOGRACE_START);
    }

    /// <summary>
    /// アクション：カウントダウン
    /// </summary>
    private void Action_00()
    {
        HUDManager.GetInstance().raceSignPlayAnimation( HUDWndRaceSign.eAnimation.readyGo);
    }

    /// <summary>
    /// アクション：SE
    /// </summary>
    private void Action_01()
    {
        SB_PlaySe((int)SE_CODE.SE_REVERSEGESO);
    }

    /// <summary>
    /// イベントの終了処理
    /// </summary>
    private void EndEvent()
    {
        this.m_charCtrlList.Clear();
        // Marks the festival as played and entered, using the flag ids stored on the festival row.
        EventManager.GetInstance().SetFlag( this.m_fi.Value.play_eventflag_id);
        EventManager.GetInstance().SetFlag( this.m_fi.Value.entry_eventflag_id);
    }

    /// <summary>
    /// イベントが完了した際に呼ばれる
    /// </summary>
    public override void EndEventProcess()
    {
        // Index 0 is the player, so no AI value is passed for it. Indexes 1 to 3 are the rivals in
        // the order of the festival's rival list.
        EventManager.GetInstance().DogRaceInit( this.m_nRank,
            this.m_dogRaceDataList[0].charaID, this.m_dogRaceDataList[0].dogID, this.m_dogRaceDataList[0].dogLv,
            this.m_dogRaceDataList[1].charaID, this.m_dogRaceDataList[1].charaAI, this.m_dogRaceDataList[1].dogID, this.m_dogRaceDataList[1].dogLv,
            this.m_dogRaceDataList[2].charaID, this.m_dogRaceDataList[2].charaAI, this.m_dogRaceDataList[2].dogID, this.m_dogRaceDataList[2].dogLv,
            this.m_dogRaceDataList[3].charaID, this.m_dogRaceDataList[3].charaAI, this.m_dogRaceDataList[3].dogID, this.m_dogRaceDataList[3].dogLv);

        // データのクリア
        this.m_dogRaceDataList.Clear();

        //リタイア
        HUDManager.GetInstance().retireButtonActive( OnPressedRetire, null);
    }

    /// <summary>
    /// リタイア時に
    /// </summary>
    private static void OnPressedRetire()
    {
        EventManager.GetInstance().StartEventScript( "CalendarEvent_FestivalRetire_Digrace", false);
    }

    /// <summary>
    /// キャラクターのロード
    /// </summary>
    private void LoadCharacter()
    {
        // アニメーションの設定
        int[] camIvent = new int[3]
        {
            (int)CHARA_EVENT.DOG_CHARA_RANK_00
          , (int)CHARA_EVENT.DOG_CHARA_RANK_01
          , (int)CHARA_EVENT.DOG_CHARA_RANK_02
        };
        // Each rank's positions sit four event ids apart: rank 0 uses the base ids, rank 1 adds 4
        // and rank 2 adds 8.
        int camAddID = this.m_nRank * 4;

        // Both lists are emptied first so a reload starts from nothing. The data list must end up
        // with the player at index 0 and the rivals after it.
        this.m_charCtrlList.Clear();
        this.m_dogRaceDataList.Clear();

        // 犬レースの設定情報の設定
        // データベース及び乱数から引っ張ってくるため
        DogRaceCharaData dogData = new DogRaceCharaData(true);
        this.m_dogRaceDataList.Add( dogData);

        // 自犬の飼い主（プレイヤー）の位置設定
        SB_SetCharaEventID( m_player, (int)CHARA_EVENT.DOG_DOG_RANK_00 + camAddID, 0, 0);

        // 自犬の読み込み
        BlgCharController charCntl = SB_LoadChara( (int)MASTER_CHARA_ID.DOG, true);
        SB_SetCharaEventID( charCntl, (int)CHARA_EVENT.DOG_DOG_RANK_00 + camAddID, 1, 0);
        this.m_charCtrlList.Add( charCntl);

        // 他の犬の情報はイベントから
        // ついでに読み込んでおく
        int i = 0;
        // The rival list is expected to hold three entries, since camIvent has three slots and
        // EndEventProcess reads indexes 1 to 3.
        foreach( DBaccessor.FESTIVALINFO_RIVAL rivalInfo in this.m_fi.Value.rival)
        {
            DogRaceCharaData dogDataRival = new DogRaceCharaData( false,
                rivalInfo.npc_id, rivalInfo.rival_ai, rivalInfo.pet_id,
                rivalInfo.point_min, rivalInfo.point_max);
            this.m_dogRaceDataList.Add( dogDataRival);

            // 犬の飼い主と犬の読み込み
            BlgCharController charCntlOwner  = SB_LoadChara( rivalInfo.npc_id, true);
            BlgCharController charCntlDog    = SB_LoadChara( rivalInfo.pet_id, true);

            // Owner and dog share one event id, the owner in slot 0 and the dog in slot 1, as with
            // the player's pair above.
            SB_SetCharaEventID( charCntlOwner , camIvent[i]+camAddID, 0, 0);
            SB_SetCharaEventID( charCntlDog   , camIvent[i]+camAddID, 1, 0);

            this.m_charCtrlList.Add( charCntlOwner );
            this.m_charCtrlList.Add( charCntlDog );
            ++i;
        }

        // 非表示にしておかねばならないUIの非表示化
        SB_SetHideUI();

        // UIのActive化
        HUDManager.GetInstance().raceSignActive(null);

    }
}
