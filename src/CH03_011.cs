/*
 * Asks a yes/no question and, on the first choice, plays the item motion, a sound and an effect,
 * then swaps the map object on tile (20,29). It then fades out and rebuilds the scene on event map
 * 6 with six hidden guests and the player. The guests warp in, and an alarm, camera scrolls, a
 * searchlight and a flash follow, then everyone regroups across three dialogue tables. The second
 * choice only clears the two flags named by arg_d and arg_e. m_IsUseLithography carries the choice
 * to EndEventProcess, which cleans up, uses up item 855 and chains to CH03_012 only on the first
 * path.
 */
using UnityEngine;

public class CH03_011 : CH03_Common {

	BlgCharController			m_heruba;
	BlgCharController			m_apis;
	BlgCharController			m_ross;
	BlgCharController			m_ed;
	BlgCharController			m_silva;
	BlgCharController			m_terra;

	/// <summary>
	/// Handle returned by SB_PlaySe in Action_10. Action_11 passes it to SB_FadeOutSe so that the
	/// same alarm fades, which is why Action_10 must run first.
	/// </summary>
	int 			m_nSech;
	/// <summary>
	/// Becomes true only in SetStartData, which runs only after the first choice. It stays false on
	/// the cancel path, so EndEventProcess never releases characters that were never loaded.
	/// </summary>
	bool			m_IsUseLithography;



	//============================================================

	//  開始地点
	protected override void _Start()
	{
		// When arg_f is 1, Debuginit ends event map 6 and places the player at (21,24), then the
		// screen fades in. Both branches then reach the same question.
		if( arg_f == 1 )
		{
			SetScriptAction( Debuginit );
			//  画面フェードイン
			SetScriptAction( FadeIn );
			//  選択肢
			SetScriptAction( SetConfirmLithography );
		}
		else
		{
			//  選択肢
			SetScriptAction( SetConfirmLithography );
		}
	}

	//============================================================

	void Debuginit()
	{
		SB_EndEventdMapData( 6, ()=>{
			SB_SetChara( m_player, new Vector2( 21f, 24f ), 180 );

		});
	}


	//============================================================

	//  確認
	void SetConfirmLithography()
	{
		SB_StartDialogYN
		(
			( int select ) =>
			{
				// Choice 0 queues the item sequence and 1 queues the cancel. Any other value
				// registers no further step.
				switch( select )
				{
					//  リトグラフ使用
					case 0:
						SetScriptAction( SetEventUseLithography );
						break;
					//  キャンセル
					case 1:
						SetScriptAction( SetEventChancel );
						break;
				}
			},
			new string[]{ "UI_LIGHTHOUSE_01" },
			false
		);
	}


	//  リトグラフ使用イベント
	void SetEventUseLithography() {

		// Each of the motion, the sound and effect, and the object swap is followed by a wait. The
		// screen then goes dark before SetInitialise loads the event map, so the map change
		// happens unseen.
		SetScriptAction( Action_0 );
		SetScriptAction( WaitTime_005 );
		SetScriptAction( Action_1 );
		SetScriptAction( WaitTime_01 );
		SetScriptAction( Action_2 );
		SetScriptAction( WaitTime_03 );

		//  画面暗転
		SetScriptAction( FadeOut );
		//  初期化
		SetScriptAction( SetInitialise );
	}

	void Action_0()
	{
		//  シャットを使う
		SB_CharaCtrl_MOTION( m_player, 63 );
	}

	void Action_1()
	{
		//  アバンチュール開放
		SB_PlaySe( 142 );
		SB_SetMapEffect( 22.5f, 25.5f, 44, -0.5f );
	}

	void Action_2()
	{
		//  灯台を使用出来るにする
		SB_SetMapObjHide( 20, 29 );
		// The object on tile (20,29) is hidden and object 37 is created on the same tile. CH03_013
		// reads and swaps this tile again.
		SB_CreateMapObj( 20, 29, 37, true );
	}


	//============================================================

	//  確認を使わない
	void SetEventChancel() {

		// No map is loaded on this path and m_IsUseLithography stays false.
		EventManager.GetInstance().ResetFlag( arg_d );
		EventManager.GetInstance().ResetFlag( arg_e );
	}










	//============================================================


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
		//  アイテム使用状態にセット
		m_IsUseLithography	=	true;
		//  便箋受け取りフラグON
		EventManager.GetInstance().SetFlag( 164 );
		
		//  イベント用マップ読み込み開始
		SB_LoadEventMapData( 6, ()=>{


			// 灯台守ヘルバ　(SUPERのみ行う)
			m_heruba	=	SB_LoadChara( 31 );
			SB_SetChara( m_heruba, new Vector2( 24f, 25f ), 90 );
			SB_SetHide( m_heruba, true, true );

			// こうり姉アピス　(SUPERのみ行う)
			m_apis		=	SB_LoadChara( 32 );
			SB_SetChara( m_apis, new Vector2( 24f, 26f ), 90 );
			SB_SetHide( m_apis, true, true );

			// ロスフィン航空会社　社長　(SUPERのみ行う)
			m_ross		=	SB_LoadChara( 33 );
			SB_SetChara( m_ross, new Vector2( 23f, 26.5f ), 0 );
			SB_SetHide( m_ross, true, true );

			// ロスフィン航空会社　社員　(SUPERのみ行う)
			m_ed		=	SB_LoadChara( 34 );
			SB_SetChara( m_ed, new Vector2( 22f, 26.5f ), 0 );
			SB_SetHide( m_ed, true, true );

			// 火星気象観測局　局長　(SUPERのみ行う)
			m_silva		=	SB_LoadChara( 35 );
			SB_SetChara( m_silva, new Vector2( 21f, 26f ), 270 );
			SB_SetHide( m_silva, true, true );

			// 火星気象観測局　ローラ　(SUPERのみ行う)
			m_terra		=	SB_LoadChara( 36 );
			SB_SetChara( m_terra, new Vector2( 21f, 25f ), 270 );
			SB_SetHide( m_terra, true, true );


			//  メインキャラ
			SB_SetChara( m_player, new Vector2( 21.5f, 23f ), 180 );

			//  イベントカメラON
			SB_SetEventCamera( true, new Vector2( 21.5f, 25.5f ), true, true, true );

		});
	}

	//  イベント動作設定
	void SetEventAct()
	{
		//  画面フェードイン
		SetScriptAction( FadeIn );

		//  移動する	( エフェクト:ワープ )
		SetScriptAction( Action_00 );
		//  会話
		SetScriptAction( Talk_00 );

		//  移動する	( エフェクト:赤伝説 )
		SetScriptAction( Action_10 );
		SetScriptAction( WaitTime_02 );


		//  ゲストキャラ走る
		SetScriptAction( Action_11 );
		SetScriptAction( WaitTime_005 );


		//  サーチライト照射
		SetScriptAction( Action_12 );
		SetScriptAction( WaitTime_03 );


		//  画面フラッシュ
		SetScriptAction( SB_FlashOutEv );

		//  ゲストキャラ入る
		SetScriptAction( Action_13 );
		SetScriptAction( WaitTime_02 );

		//  画面フェードイン
		SetScriptAction( FadeIn );

		//  移動する	( エフェクト:光 )
		SetScriptAction( Action_14 );

		SetScriptAction( WaitTime_02 );

		//  会話
		SetScriptAction( Talk_10 );

		//  移動する	( エフェクト:なし )
		SetScriptAction( Action_20 );

		//  ゲストキャラ動く
		SetScriptAction( Action_21 );
		SetScriptAction( WaitTime_01 );

		//  移動する	( 表情:飽きれ )
		SetScriptAction( Action_22 );
		SetScriptAction( WaitTime_02 );


		//  移動する	( エフェクト:エクスクラメーションマーク )
		SetScriptAction( Action_23 );

		//  会話
		SetScriptAction( Talk_20 );

		//  画面暗転
		SetScriptAction( SB_FadeOutEvLoadMap );
	}







	//============================================================
	//  【動作】


	//  移動する	( エフェクト:ワープ )
	void Action_00()
	{
		SB_CharaCtrl_WARP_CORO( m_heruba, true );
		SB_CharaCtrl_WARP_CORO( m_apis, true );
		SB_CharaCtrl_WARP_CORO( m_ross, true );
		SB_CharaCtrl_WARP_CORO( m_ed, true );
		SB_CharaCtrl_WARP_CORO( m_silva, true );
		SB_CharaCtrl_WARP_CORO( m_terra, true );
	}

	//  移動する	( エフェクト:赤伝説 )
	void Action_10()
	{
		SB_CharaCtrl_NPC_MOTION( m_heruba, 12 );
		SB_CharaCtrl_NPC_MOTION( m_apis, 12 );
		SB_CharaCtrl_NPC_MOTION( m_ross, 12 );
		SB_CharaCtrl_NPC_MOTION( m_ed, 12 );
		SB_CharaCtrl_NPC_MOTION( m_silva, 12 );
		SB_CharaCtrl_NPC_MOTION( m_terra, 12 );

		//  警報音
		m_nSech	=	SB_PlaySe( 083 );
		SB_SetMapEffect( 22.5f, 25.5f, 91, -0.5f );
	}

	//  ゲストキャラ走る
	void Action_11()
	{
		// Fades out the alarm handle saved in Action_10 over 2, while the camera scrolls to
		// (22,34) over 2.
		SB_FadeOutSe( m_nSech, 2 );
		SB_SetCameraScroll( new Vector2( 22f, 34f ), 2f );
	}

	//  サーチライト照射
	void Action_12()
	{
		//  カメラ動きここまで
		SB_PlaySe( 131 );
		SB_SetMapEffect( 21.5f, 35.75f, 84, -8f );
	}

	//  ゲストキャラ入る
	void Action_13()
	{
		//  BGMうわがれ	　火星の夜	( ロスフィン到着とあわせて始める	画面ダークスクリーンをかけて見えなくする )
		SB_SetBgmSchedule( 0.5f, true );
		//  チャプターフラッシュ
		EventManager.GetInstance().SetFlag( 176 );
		// CH03_013 resets flag 178 when it starts and sets it again in its EndEventProcess.
		EventManager.GetInstance().SetFlag( 178 );

		SB_SetMapEffect( new Vector2( 1408.5f, 2099.5f ), 80, -10f );
		SB_WaitTimeEx( 1 );

		//  IDLEミライナシ
		SB_CharaCtrl_STAY( m_heruba, false );
		// Every guest leaves STAY before the regroup. m_silva alone is placed at (20,28) facing
		// 270. The other five line up on y 25.5 from x 20.5 to 22.5 facing 180, just above the
		// player at (21.5,26.2).
		SB_CharaCtrl_STAY( m_apis, false );
		SB_CharaCtrl_STAY( m_ross, false );
		SB_CharaCtrl_STAY( m_ed, false );
		SB_CharaCtrl_STAY( m_silva, false );
		SB_CharaCtrl_STAY( m_terra, false );

		//  右から入る( 走りモーション ) 定位置まで
		SB_SetChara( m_silva, new Vector2( 20,28 ), 270 );


		//  主人公の配置
		SB_SetChara( m_player, new Vector2( 21.5f, 26.2f ), 180 );

		// 灯台守ヘルバ　(SUPERのみ行う)
		SB_SetChara( m_heruba, new Vector2( 21.5f, 25.5f ), 180 );
		// こうり姉アピス　(SUPERのみ行う)
		SB_SetChara( m_apis, new Vector2( 22, 25.5f ), 180 );
		// ロスフィン航空会社　社長　(SUPERのみ行う)
		SB_SetChara( m_ross, new Vector2( 22.5f, 25.5f ), 180 );
		// ロスフィン航空会社　社員　(SUPERのみ行う)
		SB_SetChara( m_ed, new Vector2( 21, 25.5f ), 180 );
		// 火星気象観測局　ローラ　(SUPERのみ行う)
		SB_SetChara( m_terra, new Vector2( 20.5f, 25.5f ), 180 );
	}

	//  光アニメーション
	void Action_14()
	{
		SB_PlayBgm( 28, 0.5f );
	}


	//  移動する	( エフェクト:なし )
	void Action_20()
	{
		SB_SetCameraScroll( new Vector2( 22, 28 ), 2 );	
	}

	//  ゲストキャラ動く
	void Action_21()
	{
		SB_PlaySe( 137 );
		SB_CharaCtrl_NPC_MOTION( m_silva, 12 );
		SB_SetMapEffect( 21.5f, 29.5f, 87, -10f );
	}

	//  移動する	( 表情:飽きれ )
	void Action_22()
	{
		SB_SetEmotion( m_player, 2, true );
		SB_SetMapEffect( 21.5f, 29.5f, 88, -1f );
	}

	//  移動する	( エフェクト:エクスクラメーションマーク )
	void Action_23()
	{
		// Only m_silva returns to STAY true. The other five keep the false set in Action_13 until
		// they are released.
		SB_CharaCtrl_STAY( m_silva, true );
	}




	//============================================================
	//  【会話】

	void Talk_00()
	{
		SetEvenTable( 255 );
	}

	void Talk_10()
	{
		SetEvenTable( 257 );
	}

	void Talk_20()
	{
		SetEvenTable( 265 );
	}




	//  全てのアクションを行った後に行う処理です
	public override void EndEventProcess()
	{
		if( m_IsUseLithography == true )
		{
			// The six controllers are assigned only inside the map-load callback, which the cancel
			// choice never reaches, so they are released only under this guard.
			m_heruba.Release();
			m_apis.Release();
			m_ross.Release();
			m_ed.Release();
			m_silva.Release();
			m_terra.Release();

			EventManager.GetInstance().ResetFlag( 1903 );
			EventManager.GetInstance().ResetFlag( 1904 );
			EventManager.GetInstance().ResetFlag( 1905 );
			EventManager.GetInstance().ResetFlag( 1906 );
			EventManager.GetInstance().ResetFlag( 1907 );
			EventManager.GetInstance().ResetFlag( 1908 );

			// One of item 855 is used up once the whole scene has played, and CH03_012 is set to
			// follow.
			SB_UseItem( 855, 1 );
			SetAfterScript( "CH03_012" );
		}
	}

}
