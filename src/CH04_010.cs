/*
 * Plays the cutscene that follows CH04_009 as a queue of steps. SetStartData loads the map and
 * every character, and most of them stay hidden. SetEventAct then queues the steps in play order.
 * In the middle of the scene the camera cycles through four groups: each stage places and shows a
 * new group, scrolls to it, hides the characters shown before, waits two seconds and releases
 * them. Once m_player and m_iris are shown again, m_terra and m_heruba are brought in and an item
 * sprite is shown and then faded. EndEventProcess sets a flag, releases the three characters still
 * held and chains to CH04_011.
 */
using UnityEngine;

public class CH04_010 : CH04_Common
{
	#region 内部変数
	/// <summary>ヘルバ</summary>
	private BlgCharController m_heruba;
	/// <summary>テラ</summary>
	private BlgCharController m_terra;
	/// <summary>アイリス</summary>
	private BlgCharController m_iris;
	/// <summary>ドクター</summary>
	private BlgCharController m_doc;
	/// <summary>アナ</summary>
	private BlgCharController m_ana;

	/// <summary>エルマ</summary>
	private BlgCharController m_elma;
	/// <summary>ボブ</summary>
	private BlgCharController m_bob;
	
	/// <summary>ガンジ</summary>
	private BlgCharController m_ganji;
	
	/// <summary>
	/// These twelve, like m_elma, m_bob and m_ganji, are loaded hidden in SetStartData, placed and
	/// shown in one stage of SetEventAct, and released by one of the ReleaceChara_Grop methods.
	/// </summary>
	private BlgCharController m_mary;
	private BlgCharController m_lucy;
	private BlgCharController m_canon;
	private BlgCharController m_sara;
	private BlgCharController m_takeru;
	private BlgCharController m_jake;
	private BlgCharController m_jin;
	private BlgCharController m_beth;
	private BlgCharController m_dan;
	private BlgCharController m_naoko;
	private BlgCharController m_satomi;
	private BlgCharController m_sam;

	/// <summary>
	/// Assigned in Action_21 and faded out by Action_30; it has no value before Action_21 runs.
	/// </summary>
	private BlgSprite m_iteam;
	#endregion
	#region パブリックメソッド
	/// <summary>開始処理</summary>
	protected override void _Start() 
	{
		SetScriptAction( SB_FadeOutMapChange );
		SetScriptAction( SetInitialise );
	}

	/// <summary>初期化処理</summary>
	void SetInitialise()
	{
		// SetStartData must precede SetEventAct because every queued step uses the characters
		// created in its callback.
		SetScriptAction( SetStartData );
		SetScriptAction( SetEventAct );
	}
	/// <summary>起動設定</summary>
	void SetStartData()
	{
		// All characters are assigned only inside this callback, so the fields are null until it
		// has run.
		SB_LoadEventMapData( 6, delegate()
		{
			//各キャラ生成
			m_heruba = SB_LoadChara( 31, true );
			// m_heruba and m_terra get their positions here but stay hidden; the next steps to act
			// on them are the SB_CharaCtrl_WARP_CORO calls in Action_35 and Action_11.
			SB_SetChara( m_heruba, new Vector2( 23.0f, 26.0f ), 90 );
			SB_SetHide( m_heruba, true, true );
			m_terra = SB_LoadChara( 36, true );
			SB_SetChara( m_terra, new Vector2( 23.0f, 27.0f ), 0 );
			SB_SetHide( m_terra, true, true );
			m_iris = SB_LoadChara( 13, true );
			SB_SetChara( m_iris, new Vector2( 21.0f, 26.0f ), 180 );
			// m_player, m_iris and m_ana are the only characters left visible at the start.
			SB_SetChara( m_player, new Vector2( 22.0f, 24.5f ), 90 );
			m_ana = SB_LoadChara( 9, true );
			SB_SetChara( m_ana, new Vector2( 21.0f, 24.5f ), 270 );
			// Each character in this block is loaded hidden without a position; the Action_0X_0
			// step that shows it also places it.
			m_jake = SB_LoadChara( 15, true );
			SB_SetHide( m_jake, true, true );
			m_sam = SB_LoadChara( 19, true );
			SB_SetHide( m_sam, true, true );
			m_elma = SB_LoadChara( 10, true );
			SB_SetHide( m_elma, true, true );
			m_bob = SB_LoadChara( 20,true );
			SB_SetHide( m_bob, true, true );
			m_lucy = SB_LoadChara( 12, true );
			SB_SetHide( m_lucy, true, true );
			m_canon = SB_LoadChara( 17, true );
			SB_SetHide( m_canon, true, true );
			m_doc = SB_LoadChara( 27, true );
			SB_SetHide( m_doc, true, true );
			m_takeru = SB_LoadChara( 14, true );
			SB_SetHide( m_takeru, true, true );
			m_sara = SB_LoadChara( 22, true );
			SB_SetHide( m_sara, true, true );
			m_mary = SB_LoadChara( 11, true );
			SB_SetHide( m_mary, true, true );
			m_ganji = SB_LoadChara( 21, true );
			SB_SetHide( m_ganji, true, true );
			m_naoko = SB_LoadChara( 25, true );
			SB_SetHide( m_naoko, true, true );
			m_satomi = SB_LoadChara( 26, true );
			SB_SetHide( m_satomi, true, true );
			m_jin = SB_LoadChara( 16, true );
			SB_SetHide( m_jin, true, true );
			m_beth = SB_LoadChara( 23, true );
			SB_SetHide( m_beth, true, true );
			m_dan = SB_LoadChara( 24, true );
			SB_SetHide( m_dan, true, true );
			// The camera starts at (22, 34), the point where CH04_009's Action_82 left its camera;
			// Action_00 scrolls it to (22, 26.5).
			SB_SetEventCamera( true, new Vector2( 22f, 34f ), true, true, true );
			SB_ChangeBgm(28);
		} );
	}
	/// <summary>行動入力</summary>
	void SetEventAct()
	{
		// The zoom is queued before SB_FlashIn, so it is set before the scene becomes visible.
		SetScriptAction( Action_00_0 );
		SetScriptAction( SB_FlashIn );
		SetScriptAction( WaitTime_02 );
		SetScriptAction( Action_00 );
		SetScriptAction( Talk_00 );
		// Each stage runs five steps in the same order. In stage 02, for example, Action_02_0
		// shows the m_lucy group, 02_1 scrolls to (27, 16), 02_2 stops and hides the m_jake group,
		// 02_3 waits 2 seconds and 02_4 releases that group.
		SetScriptAction( Action_01_0 );
		SetScriptAction( Action_01_1 );
		SetScriptAction( Action_01_2 );
		SetScriptAction( Action_01_3 );
		SetScriptAction( Action_01_4 );
		SetScriptAction( Action_02_0 );
		SetScriptAction( Action_02_1 );
		SetScriptAction( Action_02_2 );
		SetScriptAction( Action_02_3 );
		SetScriptAction( Action_02_4 );
		SetScriptAction( Action_03_0 );
		SetScriptAction( Action_03_1 );
		SetScriptAction( Action_03_2 );
		SetScriptAction( Action_03_3 );
		SetScriptAction( Action_03_4 );
		SetScriptAction( Action_04_0 );
		SetScriptAction( Action_04_1 );
		SetScriptAction( Action_04_2 );
		SetScriptAction( Action_04_3 );
		SetScriptAction( Action_04_4 );
		// Talk 333 plays while the camera is still on the m_beth group; Action_05_0 brings m_iris
		// and m_player back only after it.
		SetScriptAction( Talk_05 );
		SetScriptAction( Action_05_0 );
		SetScriptAction( Action_05_1 );
		SetScriptAction( Action_05_2 );
		SetScriptAction( Action_05_3 );
		SetScriptAction( Action_05_4 );
		SetScriptAction( Talk_06 );
		SetScriptAction( Action_10 );
		SetScriptAction( Action_11 );
		SetScriptAction( Action_12 );
		SetScriptAction( Talk_10 );
		SetScriptAction( Action_20 );
		SetScriptAction( Action_21 );
		SetScriptAction( Talk_20 );
		SetScriptAction( Action_30 );
		SetScriptAction( Action_31 );
		SetScriptAction( Action_32 );
		SetScriptAction( Action_35 );
		SetScriptAction( Action_36 );
		SetScriptAction( Talk_30 );
		SetScriptAction( SB_FadeOutEvLoadMap );
	}
	void Action_00_0()
	{
		// Zoom 1.1 is set over 0.1 seconds.
		SB_SetCameraZoom( 1.1f, 0.1f );
	}
	/// <summary>ギール〜ファン会話</summary>
	void Action_00()
	{
		//カメラ移動
		SB_SetCameraScroll( new Vector2( 22f, 26.5f ), 2f, true, true );
	}
	void Talk_00()
	{
		SetEvenTable( 331 );
	}
	/// <summary>ギール〜ファン会話用</summary>
	void Action_01_0()
	{
		// Each character is placed first, then shown, then given emotion 3. Stage 02 hides and
		// releases this group.
		SB_SetChara( m_jake, new Vector2( 16f, 19.5f ), 270 );
		SB_SetChara( m_sam, new Vector2( 18f, 19.5f ), 90 );
		SB_SetChara( m_elma, new Vector2( 15f, 20.5f ), 270 );
		SB_SetChara( m_bob, new Vector2( 17f, 20.5f ), 90 );
		SB_SetHide( m_jake, false, false );
		SB_SetHide( m_sam, false, false );
		SB_SetHide( m_elma, false, false );
		SB_SetHide( m_bob, false, false );
		SB_SetEmotion( m_jake, 3, true );
		SB_SetEmotion( m_sam, 3, true );
		SB_SetEmotion( m_elma, 3, true );
		SB_SetEmotion( m_bob, 3, true );
	}
	void Action_01_1()
	{
		//カメラ移動
		SB_SetCameraScroll( new Vector2( 17, 20.5f ), 2f, true, true );
	}
	void Action_01_2()
	{
		// These three are the characters from the opening. Only m_ana is released (Action_01_4);
		// m_iris and m_player are shown again in Action_05_0.
		SB_SetHide( m_player, true, true );
		SB_SetHide( m_iris, true, true );
		SB_SetHide( m_ana, true, true );
	}
	void Action_01_3()
	{
		SB_WaitTimeEx( 2f );
	}
	void Action_01_4()
	{
		// m_ana is released after the 2 second wait, once it has been hidden in Action_01_2.
		ReleaceChara_Grop1();
	}
	/// <summary>アーティファクト〜ドクター会話用</summary>
	void Action_02_0()
	{
		SB_SetChara( m_lucy, new Vector2( 28.0f, 14.0f ), 270 );
		SB_SetChara( m_canon, new Vector2( 29.0f, 14.0f ), 90 );
		SB_SetChara( m_doc, new Vector2( 25.5f, 16.0f ), 0 );
		SB_SetChara( m_takeru, new Vector2( 25.0f, 14.0f ), 90 );
		SB_SetChara( m_sara, new Vector2( 25.0f, 13.0f ), 90 );
		SB_SetHide( m_lucy, false, false );
		SB_SetHide( m_canon, false, false );
		SB_SetHide( m_doc, false, false );
		SB_SetHide( m_takeru, false, false );
		SB_SetHide( m_sara, false, false );
		SB_SetEmotion( m_lucy, 3, true );
		SB_SetEmotion( m_canon, 3, true );
		SB_SetEmotion( m_doc, 3, true );
		SB_SetEmotion( m_takeru, 3, true );
		SB_SetEmotion( m_sara, 3, true );
	}
	void Action_02_1()
	{
		//カメラ移動
		SB_SetCameraScroll( new Vector2( 27.0f, 16.0f ), 2f, true, true );
	}
	void Action_02_2()
	{
		// The m_jake group is stopped and hidden only after the camera has moved to the m_lucy
		// group; Action_02_4 releases it.
		SB_CharaCtrl_STAY( m_jake, false );
		SB_CharaCtrl_STAY( m_sam, false );
		SB_CharaCtrl_STAY( m_elma, false );
		SB_CharaCtrl_STAY( m_bob, false );
		SB_SetHide( m_jake, true, true );
		SB_SetHide( m_sam, true, true );
		SB_SetHide( m_elma, true, true );
		SB_SetHide( m_bob, true, true );
	}
	void Action_02_3()
	{
		SB_WaitTimeEx( 2f );
	}
	void Action_02_4()
	{
		ReleaceChara_Grop2();
	}
	/// <summary>メアリー〜ナオ会話用</summary>
	void Action_03_0()
	{
		SB_SetChara( m_mary, new Vector2( 39.0f, 17.0f ), 270 );
		SB_SetChara( m_ganji, new Vector2( 40.0f, 17.0f ), 90 );
		SB_SetChara( m_naoko, new Vector2( 37.0f, 16.0f ), 270 );
		SB_SetChara( m_satomi, new Vector2( 38.0f, 16.0f ), 90 );
		SB_SetHide( m_mary, false, false );
		SB_SetHide( m_ganji, false, false );
		SB_SetHide( m_naoko, false, false );
		SB_SetHide( m_satomi, false, false );
		SB_SetEmotion( m_mary, 3, true );
		SB_SetEmotion( m_ganji, 3, true );
		SB_SetEmotion( m_naoko, 3, true );
		SB_SetEmotion( m_satomi, 3, true );
	}
	void Action_03_1()
	{
		//カメラ移動
		SB_SetCameraScroll( new Vector2( 38.0f, 18.0f ), 2f, true, true );
	}
	void Action_03_2()
	{
		// The m_lucy group is stopped and hidden here, one stage after it was shown; Action_03_4
		// releases it.
		SB_CharaCtrl_STAY( m_lucy, false );
		SB_CharaCtrl_STAY( m_canon, false );
		SB_CharaCtrl_STAY( m_doc, false );
		SB_CharaCtrl_STAY( m_takeru, false );
		SB_CharaCtrl_STAY( m_sara, false );
		SB_SetHide( m_lucy, true, true );
		SB_SetHide( m_canon, true, true );
		SB_SetHide( m_doc, true, true );
		SB_SetHide( m_takeru, true, true );
		SB_SetHide( m_sara, true, true );
	}
	void Action_03_3()
	{
		SB_WaitTimeEx( 2f );
	}
	void Action_03_4()
	{
		ReleaceChara_Grop3();
	}
	/// <summary>ベス〜ニンジャ会話用</summary>
	void Action_04_0()
	{
		SB_SetChara( m_beth, new Vector2( 31.0f, 27.0f ), 0 );
		SB_SetChara( m_dan, new Vector2( 30.0f, 26.0f ), 270 );
		SB_SetChara( m_jin, new Vector2( 32.0f, 26.0f ), 90 );
		SB_SetHide( m_beth, false, false );
		SB_SetHide( m_dan, false, false );
		SB_SetHide( m_jin, false, false );
		SB_SetEmotion( m_beth, 3, true );
		SB_SetEmotion( m_dan, 3, true );
		SB_SetEmotion( m_jin, 3, true );
	}
	void Action_04_1()
	{
		//カメラ移動
		SB_SetCameraScroll( new Vector2( 31.5f, 27.5f ), 2f, true, true );
	}
	void Action_04_2()
	{
		// The m_mary group is stopped and hidden here; Action_04_4 releases it.
		SB_CharaCtrl_STAY( m_mary, false );
		SB_CharaCtrl_STAY( m_ganji, false );
		SB_CharaCtrl_STAY( m_naoko, false );
		SB_CharaCtrl_STAY( m_satomi, false );
		SB_SetHide( m_mary, true, true );
		SB_SetHide( m_ganji, true, true );
		SB_SetHide( m_naoko, true, true );
		SB_SetHide( m_satomi, true, true );
	}
	void Action_04_3()
	{
		SB_WaitTimeEx( 2f );
	}
	void Action_04_4()
	{
		ReleaceChara_Grop4();
	}
	/// <summary>俺会話用</summary>
	void Talk_05()
	{
		SetEvenTable( 333 );
	}
	void Action_05_0()
	{
		// m_iris and m_player return side by side at y 26.0, at x 21.0 and 22.0, with angles 270
		// and 90.
		SB_SetChara( m_iris, new Vector2( 21.0f, 26.0f ), 270 );
		SB_SetChara( m_player, new Vector2( 22.0f, 26.0f ), 90 );
		SB_SetHide( m_iris, false, false );
		SB_SetHide( m_player, false, false );
	}
	void Action_05_1()
	{
		//カメラ移動
		SB_SetCameraScroll( new Vector2( 22, 27 ), 2f, true, true );
	}
	void Action_05_2()
	{
		// Unlike stages 02 to 04, the m_beth group is hidden before STAY is applied. Action_05_4
		// releases it.
		SB_SetHide( m_beth, true, true );
		SB_SetHide( m_dan, true, true );
		SB_SetHide( m_jin, true, true );
		SB_CharaCtrl_STAY( m_beth, false );
		SB_CharaCtrl_STAY( m_dan, false );
		SB_CharaCtrl_STAY( m_jin, false );
	}
	void Action_05_3()
	{
		SB_WaitTimeEx( 2f );
	}
	void Action_05_4()
	{
		ReleaceChara_Grop5();
	}
	/// <summary>会話用</summary>
	void Talk_06()
	{
		SetEvenTable( 336 );
	}
	void Action_10()
	{
		// m_iris walks from (21, 26) to (21, 27), one unit along y.
		SB_CharaCtrl_WALK( m_iris, new Vector2( 21.0f,27.0f ), 2.0f, true );
	}
	void Action_11()
	{
		// m_terra was positioned hidden at (23, 27) in SetStartData.
		SB_CharaCtrl_WARP_CORO( m_terra, true );
	}
	void Action_12()
	{
		SB_CharaCtrl_TURN( m_player, m_terra, 0.5f, true );
	}
	/// <summary>会話開始</summary>
	void Talk_10()
	{
		SetEvenTable( 344 );
	}
	void Action_20()
	{
		// Motion 117 is set here; Action_31 later sets motion 119, and Action_32 returns m_terra
		// to STAY.
		SB_CharaCtrl_MOTION( m_terra, 117, true );
	}
	/// <summary>アイテム生成</summary>
	void Action_21()
	{
		// The item sprite is placed at (23, 26.5), between m_terra at y 27 and m_heruba's spot at
		// y 26. The handle is kept for Action_30.
		m_iteam = SB_CreateMapSpriteItem( 875, new Vector2( 23.0f, 26.5f ), 0.3f, 0, true );
		SB_WaitTimeEx( 1.0f );
	}
	/// <summary>会話開始</summary>
	void Talk_20()
	{
		SetEvenTable( 346 );
	}
	/// <summary>アイテム非表示</summary>
	void Action_30()
	{
		// The hide and the wait both take 1 second, so the next motion starts after the sprite has
		// faded.
		SB_HideMapSprite( m_iteam, true, true, 1.0f );
		SB_WaitTimeEx( 1.0f );
	}
	/// <summary>モーション変更（テラ拾う）</summary>
	void Action_31()
	{
		SB_CharaCtrl_MOTION( m_terra, 119, true );
	}
	void Action_32()
	{
		SB_CharaCtrl_STAY( m_terra, false );
	}
	/// <summary>ヘルバ移動</summary>
	void Action_35()
	{
		// m_heruba was positioned hidden at (23, 26) in SetStartData.
		SB_CharaCtrl_WARP_CORO( m_heruba, true );
	}
	/// <summary>ヘルバ方向にプレイヤーを向ける</summary>
	void Action_36()
	{
		// m_player turns toward m_heruba, as Action_12 turned it toward m_terra.
		SB_CharaCtrl_TURN( m_player, m_heruba, 0.3f, true );
	}
	/// <summary>会話開始</summary>
	void Talk_30()
	{
		SetEvenTable( 355 );
	}
	/// <summary>キャラク解放（グループ1）</summary>
	void ReleaceChara_Grop1()
	{
		// Group 1 is m_ana alone; m_player and m_iris, hidden in the same step, are kept.
		m_ana.Release();
	}
	void ReleaceChara_Grop2()
	{
		// Each group method releases the characters of the stage before its own, after they have
		// been hidden.
		m_jake.Release();
		m_sam.Release();
		m_elma.Release();
		m_bob.Release();
	}
	void ReleaceChara_Grop3()
	{
		m_lucy.Release();
		m_canon.Release();
		m_doc.Release();
		m_takeru.Release();
		m_sara.Release();
	}
	void ReleaceChara_Grop4()
	{
		m_mary.Release();
		m_ganji.Release();
		m_naoko.Release();
		m_satomi.Release();
	}

	void ReleaceChara_Grop5()
	{
		m_beth.Release();
		m_dan.Release();
		m_jin.Release();
	}


	#endregion
	public override void EndEventProcess()
	{
		// This sets the flag that CH04_009 cleared at its start. No start flag is checked here, so
		// these releases run whenever this method is called.
		EventManager.GetInstance().SetFlag( 178 );
		///キャラリリース
		m_heruba.Release();
		// Only m_heruba, m_terra and m_iris are still held here; m_ana and every group member were
		// released during the event, and m_player is not released by this class.
		m_terra.Release();
		m_iris.Release();
		// This queues CH04_011 to run next.
		SetAfterScript( "CH04_011" );
	}
}
