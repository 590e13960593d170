/*
 * Holds the weather, clears flag 178 and loads event map 6 with the six guests in a row on y 28
 * and the player just below them. At load it records the index of the object already on tile
 * (20,29) and creates object 38 there inactive, so the door scene can switch between the two.
 * After the key motion, sound and effect, the new object is shown and the old one hidden. A flash
 * plays, then the new object is turned off and the old one re-enabled. EndEventProcess releases
 * the weather hold, sets flag 178 again, releases the guests and chains to CH04_000.
 */
using UnityEngine;

public class CH03_013 : CH03_Common {

	BlgCharController		m_heruba;
	BlgCharController		m_apis;
	BlgCharController		m_ross;
	BlgCharController		m_ed;
	BlgCharController		m_silva;
	BlgCharController		m_terra;

	/// <summary>
	/// Created inactive at load. Action_12 turns it on and Action_14 turns it off.
	/// </summary>
	MapObjRenderer			m_mapobj;
	/// <summary>
	/// Index of the original object on tile (20,29), read before object 38 is created there.
	/// Action_12 hides it by this index and Action_14 reactivates it through MapRenderer.
	/// </summary>
	int 					m_objId;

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
		//  天候変更無効
		SB_SetWeatherHold( 4, false, false );

		//  チャプターフラッシュ
		EventManager.GetInstance().ResetFlag( 178 );

		//  イベント用マップ読み込み開始
		SB_LoadEventMapData( 6, ()=>{



			// 灯台守ヘルバ　(SUPERのみ行う)
			m_heruba	=	SB_LoadChara( 31 );
			SB_SetChara( m_heruba, new Vector2( 22f, 28f ), 0 );

			// こうり姉アピス　(SUPERのみ行う)
			m_apis		=	SB_LoadChara( 32 );
			SB_SetChara( m_apis, new Vector2( 22f+0.5f, 28f ), 0 );

			// ロスフィン航空会社　社長　(SUPERのみ行う)
			m_ross		=	SB_LoadChara( 33 );
			SB_SetChara( m_ross, new Vector2( 23, 28 ), 0 );

			// ロスフィン航空会社　社員　(SUPERのみ行う)
			m_ed		=	SB_LoadChara( 34 );
			SB_SetChara( m_ed, new Vector2( 21, 28 ), 0 );

			// 火星気象観測局　局長　(SUPERのみ行う)
			m_silva		=	SB_LoadChara( 35 );
			SB_SetChara( m_silva, new Vector2( 20.5f, 28 ), 0 );

			// 火星気象観測局　ローラ　(SUPERのみ行う)
			m_terra		=	SB_LoadChara( 36 );
			SB_SetChara( m_terra, new Vector2( 20, 28 ), 0 );



			//  メインキャラ
			SB_SetChara( m_player, new Vector2( 21.5f, 27.5f ), 0 );


			//  扉消し
			m_objId		=	SB_GetMapObjIndex( 20, 29 );
			m_mapobj	=	SB_CreateMapObj( 20, 29, 38, false );


			//  イベントカメラON
			SB_SetEventCamera( true, new Vector2( 22, 28 ), true, true, true );

		});
	}

	//  イベント動作設定
	void SetEventAct()
	{
		//  画面フェードイン
		SetScriptAction( FadeIn );

		//  移動する	( 表情:飽きれ )
		SetScriptAction( Action_00 );
		SetScriptAction( WaitTime_01 );
		//  会話
		SetScriptAction( Talk_00 );


		//  鍵を使う
		SetScriptAction( Action_10 );
		SetScriptAction( Action_11 );
		SetScriptAction( WaitTime_01 );


		//  扉が光る
		SetScriptAction( Action_12 );
		SetScriptAction( WaitTime_03 );


		//  フラッシュ
		SetScriptAction( Action_13 );
		SetScriptAction( WaitTime_02 );
		SetScriptAction( SB_FlashOutEv );


		//  扉開く
		SetScriptAction( Action_14 );
		SetScriptAction( WaitTime_01 );
		SetScriptAction( FadeIn );


		//  会話
		SetScriptAction( Talk_10 );


		//  移動する	( 水球出す & ミライナシする )
		SetScriptAction( Action_20 );
		SetScriptAction( WaitTime_02 );

		//  会話
		SetScriptAction( Talk_20 );


		//  移動する	( 副局長 出発準備 )
		SetScriptAction( Action_30 );
		//  会話
		SetScriptAction( Talk_30 );




		//  画面暗転
		SetScriptAction( SB_FadeOutEv );
	}







	//============================================================
	//  【動作】

	//  移動する	( 表情:飽きれ )
	void Action_00()
	{
		SB_SetEmotion( m_player, 2, true );
	}



	//  鍵を使う
	void Action_10()
	{
		SB_CharaCtrl_MOTION( m_player, 63, false );
	}

	//  音が鳴る
	void Action_11()
	{
		SB_PlaySe( 142 );
		SB_SetMapEffect( 21.5f, 26.5f, 44, -0.5f );
	}


	//  扉が光る
	void Action_12()
	{
		SB_SetMapObjActive( m_mapobj, true );
		SB_SetMapObjHideEx( m_objId );
	}

	//  フラッシュ
	void Action_13()
	{
		SB_PlaySe( 143 );
		SB_SetMapEffect( 21.5f, 30f, 92, -10f );
	}

	//  扉開く
	void Action_14()
	{
		SB_PlaySe( 103 );
		SB_SetMapObjActive( m_mapobj, false );
		// Reactivates the original object by the saved index, undoing the hide from Action_12.
		MapRenderer.GetInstance().SetObjectActivet( m_objId, true );
	}


	//  移動する	( 水球出す & ミライナシする )
	void Action_20()
	{
		//  表情
		SB_SetEmotion( m_heruba, 2, false );
		SB_SetEmotion( m_apis, 2, false );
		SB_SetEmotion( m_ross, 2, false );
		SB_SetEmotion( m_ed, 2, false );
		SB_SetEmotion( m_silva, 2, false );
		SB_SetEmotion( m_terra, 2, true );
	}

	//  副局長 出発準備
	void Action_30()
	{
		//  表情
		SB_SetEmotion( m_player, 11, true );
		SB_CharaCtrl_MOTION( m_player, 84, true );
	}




	//============================================================
	//  【会話】

	void Talk_00()
	{
		SetEvenTable( 304 );
	}

	void Talk_10()
	{
		SetEvenTable( 309 );
	}

	void Talk_20()
	{
		SetEvenTable( 316 );
	}

	void Talk_30()
	{
		SetEvenTable( 322 );
	}

	//  全てのアクションを行った後に行う処理です
	public override void EndEventProcess()
	{
		//  天候変更有効
		SB_ResetWeatherHold();

		//  火星の夜
		EventManager.GetInstance().SetFlag( 178 );


		//  追加オブジェ解除
		m_heruba.Release();
		m_apis.Release();
		m_ross.Release();
		m_ed.Release();
		m_silva.Release();
		m_terra.Release();

		// Chapter 4 begins with CH04_000 once this scene ends.
		SetAfterScript( "CH04_000" );
	}
}
