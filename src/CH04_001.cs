/*
 * Loads event map 20 with m_doc, m_verse and the player and changes the music to 13. It plays an
 * opening table, then one chosen by the season number taken from arg_d. SetEndEvent stores that
 * number as the value of flag 1636, releases both characters, clears flag 1884 and ends the event
 * map with the player at (5,51).
 */
using UnityEngine;

//  TEMPLATE
public class CH04_001 : CH04_Common {

	BlgCharController 		m_verse;
	BlgCharController		m_doc;




	/// <summary>
	/// Copied from arg_d at load, so the same number both picks the dialogue and is saved in
	/// SetEndEvent.
	/// </summary>
	int		m_nSeason;
	//============================================================

	//  開始地点
	protected override void _Start()
	{
		//  画面暗転
		SetScriptAction( SB_FadeOutMapChange );
		//  初期化
		SetScriptAction( SetInitialise );
	}

	//  初期化
	void SetInitialise()
	{
		//  初期データ設定
		SetScriptAction( SetStartData );
		//  イベント動作設定
		SetScriptAction( SetEventAct );
	}


	void SetStartData()
	{
		m_nSeason		=	arg_d;

		//  イベント用マップ読み込み開始
		SB_LoadEventMapData( 20, ()=>{


			m_doc	=	SB_LoadChara( 27 );
			SB_SetChara( m_doc, new Vector2( 5f, 5.5f ), 270 );

			//  ヴェルス船長
			m_verse	=	SB_LoadChara( 18 );
			SB_SetChara( m_verse, new Vector2( 7f, 5f ), 90 );


			//  メインキャラ
			SB_SetChara( m_player, new Vector2( 7, 6 ), 90 );

			//  イベントカメラON
			SB_SetEventCamera( true, new Vector2( 6f, 7 ), true, true, true );

			SB_ChangeBgm( 13 );

		});
	}









	//  イベント動作設定
	void SetEventAct()
	{
		//  画面フェードイン
		SetScriptAction( FadeIn );

		//  会話
		SetScriptAction( Talk_00 );

		//  移動する ( 表情:ハート&ウェイント)
		SetScriptAction( Action_10 );

		//  移動する ( 対象キャラウェイント)
		SetScriptAction( Action_11 );


		//  会話
		SetScriptAction( Talk_10 );



		//  画面暗転
		SetScriptAction( SB_FadeOutEvLoadMap );


		//  セットアップ
		SetScriptAction( SetEndEvent );


		//  画面フェードイン
		SetScriptAction( FadeIn );
	}




	//  移動する ( 表情:喜び )
	void Action_10()
	{
		SB_SetEmotion( m_doc, 13, true );
		SB_CharaCtrl_MOTION( m_doc, 82, true );
	}

	//  移動する
	void Action_11()
	{
		//  ほんとだ長えな
		SB_CharaCtrl_STAY( m_doc, true );
	}
	void Talk_00()
	{
		SetEvenTable( 41 );
	}


	//  季節によって反応が変わる
	void Talk_10()
	{
		int		talkid;			//  話すID

		//  ※渡した後に季節変化することを考慮して初期状態でどこでもいくように判定する
		talkid		=	0;
		// Seasons 0 to 3 map to tables 56, 62, 68 and 74, six rows apart. Any other value leaves
		// talkid at 0, so table reading starts at row 0.
		if( m_nSeason == 0 )	talkid	=	56;	//	はる
		if( m_nSeason == 1 )	talkid	=	62;	//	なつ
		if( m_nSeason == 2 )	talkid	=	68;	//	あき
		if( m_nSeason == 3 )	talkid	=	74;	//	ふゆ

		SetEvenTable( talkid );
	}


	void SetEndEvent()
	{
		EventManager.GetInstance().SetFlagValue( 1636, m_nSeason );
		m_verse.Release();
		m_doc.Release();
		// Clears flag 1884, which CH04_000 set.
		EventManager.GetInstance().ResetFlag( 1884 );

		SB_EndEventdMapData( 03, ()=>{

			//  主人公の配置
			SB_SetChara( m_player, new Vector2( 5, 51 ), 0 );
			SB_ResetEventCamera( false );
		});
	}
}
