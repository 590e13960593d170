/*
 * Loads event map 14 with m_god at (9,8), m_silva at (10,3) and the player at (9,2), while the
 * other five guests are loaded hidden. The camera zooms and scrolls north as m_silva and the
 * player walk up, and a present exchange for item 856 takes place. The hidden guests are then
 * lined up and warped in for the last dialogue. EndEventProcess releases all seven controllers,
 * enters character 28 in the picture book, sets flag 1939, uses up item 856 and chains to
 * CH03_013.
 */
using UnityEngine;

public class CH03_012 : CH03_Common {

	BlgCharController		m_god;			//  女神
	BlgCharController		m_heruba;
	BlgCharController		m_apis;
	BlgCharController		m_ross;
	BlgCharController		m_ed;
	BlgCharController		m_silva;
	BlgCharController		m_terra;

	//============================================================

	//  開始地点
	protected override void _Start()
	{
		//  画面暗転
		SetScriptAction( FadeOut );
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

	//  初期フラグから必要な初期データをセットする
	void SetStartData()
	{
		//  イベント用マップ読み込み開始
		SB_LoadEventMapData( 14, ()=>{


			//  女神
			m_god	=	SB_LoadChara( 28 );
			SB_SetChara( m_god, new Vector2( 9, 8 ), 0 );
			SB_SetEmotion( m_god, 8, true );

			// 灯台守ヘルバ　
			m_heruba	=	SB_LoadChara( 31 );
			// These guests stay hidden and unplaced until Action_30 positions them and warps them
			// in.
			SB_SetHide( m_heruba, true, true );

			// こうり姉アピス　
			m_apis		=	SB_LoadChara( 32 );
			SB_SetHide( m_apis, true, true );

			// ロスフィン航空会社　社長　
			m_ross		=	SB_LoadChara( 33 );
			SB_SetHide( m_ross, true, true );

			// ロスフィン航空会社　社員　
			m_ed		=	SB_LoadChara( 34 );
			SB_SetHide( m_ed, true, true );

			// 火星気象観測局　局長　
			m_silva		=	SB_LoadChara( 35 );
			SB_SetChara( m_silva, new Vector2( 10f, 3f ), 0 );

			// 火星気象観測局　ローラ　
			m_terra		=	SB_LoadChara( 36 );
			SB_SetHide( m_terra, true, true );


			//  メインキャラ
			SB_SetChara( m_player, new Vector2( 9f, 2f ), 180 );

			//  イベントカメラON
			SB_SetEventCamera( true, new Vector2( 9f, 4f ), true, true, true );

		});
	}

	//  イベント動作設定
	void SetEventAct()
	{
		//  画面フェードイン
		SetScriptAction( FadeIn );

		//  移動する	( 表情:本 )
		SetScriptAction( Action_00 );
		SetScriptAction( WaitTime_01 );
		//  移動する	( カメラズーム&モーション_本を閉じて感動 )
		SetScriptAction( Action_01 );
		//  移動する	( カメラ&局長が女神に寄る )
		SetScriptAction( Action_02 );
		SetScriptAction( WaitTime_001 );

		//  会話
		SetScriptAction( Talk_00 );


		//  移動する	( 女神に寄る &感動 )
		SetScriptAction( Action_10 );
		//  会話
		SetScriptAction( Talk_10 );


		//  移動する	( プレゼントを差しだす )
		SetScriptAction( Action_20 );
		//  会話
		SetScriptAction( Talk_20 );

		//  対象キャラ移動
		SetScriptAction( Action_30 );
		//  会話
		SetScriptAction( Talk_30 );


		//  画面暗転
		SetScriptAction( SB_FadeOutEv );
	}







	//============================================================
	//  【動作】

	void Action_00()
	{
		//  感動
		SB_SetEmotion( m_player, 2, true );
	}

	//  移動する	( カメラズーム&モーション_本を閉じて感動 )
	void Action_01()
	{
		SB_SetCameraZoom( 1.3f, 2f );
		SB_CharaCtrl_MOTION( m_player, 62, true );
	}

	//  カメラズーム上げる
	void Action_02()
	{
		SB_SetCameraScroll( new Vector2( 9,7 ), 2f );
		// m_silva walks to (10,7) and the player to (9,6), so both end just below m_god at (9,8).
		SB_CharaCtrl_WALK( m_silva, new Vector2( 10, 7 ), 2, false );
		SB_CharaCtrl_WALK( m_player, new Vector2( 9, 6 ), 2, true );
	}


	//  移動する	( 女神に寄る &感動 )
	void Action_10()
	{
		SB_CharaCtrl_TURN( m_silva, m_god, 0.5f, true );
	}


	//  移動する	( プレゼントを差しだす )
	void Action_20()
	{
		// Item 856 here is the same id that EndEventProcess uses up once the scene ends.
		SB_PresentAction_byReciveOnly( m_god, m_player, 856, 1, 24 );
	}

	//  対象キャラ移動
	void Action_30()
	{
		// The five guests form a line on y 5 from x 8 to 10, facing 180, before the warp shows
		// them.
		SB_SetChara( m_heruba, new Vector2( 9, 5 ), 180 );
		SB_SetChara( m_apis,   new Vector2( 9.5f, 5 ), 180 );
		SB_SetChara( m_ross,   new Vector2( 10, 5 ), 180 );
		SB_SetChara( m_ed,   new Vector2( 8.5f, 5 ), 180 );
		SB_SetChara( m_terra,   new Vector2( 8, 5 ), 180 );

		SB_CharaCtrl_WARP_CORO( m_heruba, true );
		SB_CharaCtrl_WARP_CORO( m_apis, true );
		SB_CharaCtrl_WARP_CORO( m_ross, true );
		SB_CharaCtrl_WARP_CORO( m_ed, true );
		SB_CharaCtrl_WARP_CORO( m_terra, true );
	}


	//============================================================
	//  【会話】

	void Talk_00()
	{
		SetEvenTable( 268 );
	}

	void Talk_10()
	{
		// m_god leaves STAY before the dialogue from table 270 starts.
		SB_CharaCtrl_STAY( m_god, false );
		SetEvenTable( 270 );
	}

	void Talk_20()
	{
		SetEvenTable( 293 );
	}

	void Talk_30()
	{
		SetEvenTable( 297 );
	}

	//  全てのアクションを行った後に行う処理です
	public override void EndEventProcess()
	{
		//  追加オブジェ解除
		m_god.Release();
		m_heruba.Release();
		m_apis.Release();
		m_ross.Release();
		m_ed.Release();
		m_silva.Release();
		m_terra.Release();

		SB_EntryPictureBook_Chara( 28, false );
		EventManager.GetInstance().SetFlag( 1939 );

		//  アイテム消えます
		SB_UseItem( 856, 1 );
		SetAfterScript( "CH03_013" );
	}

}
