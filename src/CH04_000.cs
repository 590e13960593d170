/*
 * Fades out for a map change, loads event map 13 with m_goddess, m_god, m_verse, m_iris and the
 * player, and starts music 15. After the first dialogue the screen goes dark while the camera
 * moves south and m_iris walks. Three more tables then play as m_iris reacts and runs back toward
 * the group. SetEndEvent releases all four controllers, sets three flags and passes 03 to
 * SB_EndEventdMapData, placing the player at (24,53) before resetting the camera.
 */
using UnityEngine;

//  チャプター04開始イベント
public class CH04_000 : CH04_Common {

	
	BlgCharController		m_goddess;		//火星の女神
	/// <summary>
	/// Loaded from character id 28, the same id that CH03_012 uses for its m_god.
	/// </summary>
	BlgCharController		m_god;
	BlgCharController		m_verse;
	BlgCharController		m_iris;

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

	//  初期フラグから必要な初期データをセットする
	void SetStartData()
	{
		//  イベント用マップ読み込み開始
		SB_LoadEventMapData( 13, ()=>{

			//  火星の女神
			m_goddess	=	SB_LoadChara( 29 );
			SB_SetChara( m_goddess, new Vector2( 9f, 11f ), 0 );


			//  火星の女神のお付き
			m_god		=	SB_LoadChara( 28 );
			SB_SetChara( m_god, new Vector2( 10, 11 ), 0 );


			//  ヴェルス船長
			m_verse		=	SB_LoadChara( 18 );
			SB_SetChara( m_verse, new Vector2( 8f, 10f ), 270 );


			//  アイリス
			m_iris		=	SB_LoadChara( 13 );
			SB_SetChara( m_iris, new Vector2( 10f, 0f ), 180 );


			//  メインキャラ
			SB_SetChara( m_player, new Vector2( 9, 9 ), 180 );

			//  イベントカメラON
			SB_SetEventCamera( true, new Vector2( 9,11 ), true, true, true );

			//  B D M読み込み
			SB_PlayBgm( 15, 0 );
		});
	}

	//  イベント動作設定
	void SetEventAct()
	{
		//  画面フェードイン
		SetScriptAction( FadeIn );


		//  通常の待機モーション
		//  移動する
		SetScriptAction( Action_10 );

		//  会話　
		SetScriptAction( Talk_10 );



		//  画面暗転
		SetScriptAction( FadeOut );



		//  移動する
		//  移動する
		SetScriptAction( Action_20 );
		// Both steps run between FadeOut and FadeIn, so the camera move to (9,4) and the walk of
		// m_iris start unseen.
		SetScriptAction( Action_21 );




		//  画面フェードイン
		SetScriptAction( FadeIn );
		SetScriptAction( WaitTime_01 );
		SetScriptAction( Talk_20 );


		//  移動する
		SetScriptAction( Action_30 );
		SetScriptAction( WaitTime_02 );
		SetScriptAction( Talk_30 );


		//  移動する
		SetScriptAction( Action_40 );
		SetScriptAction( Talk_40 );


		//  画面暗転
		SetScriptAction( SB_FadeOutEvLoadMap );


		//  セットアップ
		SetScriptAction( SetEndEvent );


		//  画面フェードイン
		SetScriptAction( FadeIn );
	}







	//============================================================
	//  【動作】

	//  動く
	void Action_10()
	{
	}

	//  カメラ移動
	void Action_20()
	{
		SB_SetCameraScroll( new Vector2( 9f, 4f ), 0, true, false );
		
	}

	//  アイリス動く
	void Action_21()
	{
		SB_CharaCtrl_WALK( m_iris, new Vector2( 10f, 2f ), 2, false );
	}

	void Action_30()
	{
		//  感嘆
		SB_SetEmotion( m_iris, 2, true );
	}

	//  アイリスダッシュ
	void Action_40()
	{
		SB_SetCameraScroll( new Vector2( 9,10.5f ), 1.6f );
		// The camera scrolls back to (9,10.5) while m_iris runs from (10,2) to (10,8), near the
		// group around (9,11).
		SB_CharaCtrl_RUN( m_iris, new Vector2( 10f, 8f ), 5, true );
	}








	//============================================================
	//  【会話】

	//  最初の会話
	void Talk_10()
	{
		SetEvenTable( 1 );
	}

	//  きらきら会話
	void Talk_20()
	{
		SetEvenTable( 6 );
	}

	//  反応会話
	void Talk_30()
	{
		SetEvenTable( 10 );
	}

	//  立ち去り会話
	void Talk_40()
	{
		SetEvenTable( 16 );
	}






	void SetEndEvent()
	{
		m_goddess.Release();
		m_god.Release();
		m_verse.Release();
		m_iris.Release();

		// CH04_001 clears flag 1884 again in its SetEndEvent.
		EventManager.GetInstance().SetFlag( 1891 );

		//  女神さま絵本
		EventManager.GetInstance().SetFlag( 1884 );
		
		//  サンキューオブジェあげた
		EventManager.GetInstance().SetFlag( 1889 );


		// The player is placed and the camera reset only inside the callback, after the event map
		// has ended.
		SB_EndEventdMapData( 03, ()=>{

			//  主人公の配置
			SB_SetChara( m_player, new Vector2( 24, 53 ), 0 );
			SB_ResetEventCamera( false );
		});
	}
}
