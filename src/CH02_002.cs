/*
 * Plays a cutscene in two halves on event map 3. In the first half, m_iris and m_cat talk, m_cat
 * runs off and is hidden, and m_iris walks away during a fade. In the second half, the player
 * walks to a map sprite of item 852, picks it up and receives it, then turns to m_heruba as it
 * warps in. _Start queues a fade and SetInitialise, which queues SetStartData before SetEventAct,
 * so the map and characters exist before any step runs. The fields set in SetStartData, Action_21
 * and Action_25 are read by later steps and cleaned up in SetEndEvent.
 */
using UnityEngine;

public class CH02_002 : CH02_Common
{
	// CharacterController
	private BlgCharController m_heruba; // ヘル
	private BlgCharController m_iris; // アイリス
	private BlgCharController m_cat; // ねこ

	// BlgSprite
	private BlgSprite m_iteam; // アイテム

	// 手に持つアイテムの参照を保持
	private BlgSprite m_holditem = null; //手に持っている食べ物

	// コンストラクタ
	public CH02_002()
	{
	}

	//データロード開始
	protected override void _Start()
	{

		SetScriptAction( SB_FadeOutMapChange );
		SetScriptAction( SetInitialise );

	}

	// 初期化
	void SetInitialise()
	{

		SetScriptAction( SetStartData );

		// イベント内容
		SetScriptAction( SetEventAct );
	}

	// マップ開始
	void SetStartData()
	{
		SB_LoadEventMapData( 3, () =>
		{
			// 登場キャラクター
			m_iris = SB_LoadChara( 13, true );
			SB_SetChara( m_iris, new Vector2( 39f, 13f ), -90 );

			m_cat = SB_LoadChara( 42, true );
			SB_SetChara( m_cat, new Vector2( 40f, 13f ), 90 );

			// おまけパート用
			m_heruba = SB_LoadChara( 31, true );
			// m_heruba is loaded here but hidden, because Action_26 only repositions and reveals
			// it.
			SB_SetHide( m_heruba, true, true );

			SB_SetChara( m_player, new Vector2( 39f, 9f ), 180 );
			// カメラ設定
			SB_SetEventCamera( true, new Vector2( 39f, 9.5f ), true, true, true );

			// BGM
			SB_ChangeBgm( 1 );
		});
	}

	// イベント内容
	void SetEventAct()
	{
		// 画面を元に戻す
		SetScriptAction( FadeIn );

		// 二人が喋る
		SetScriptAction( Action_00 );
		SetScriptAction( Talk_00 );

		// 主人公が寄っていく
		SetScriptAction( Action_10 );
		SetScriptAction( WaitTime_005 );
		SetScriptAction( Action_11 );
		SetScriptAction( WaitTime_001 );

		SetScriptAction( Action_12 );
		SetScriptAction( WaitTime_005 );

		// アイリスが注意しようかな
		SetScriptAction( Action_13 );
		SetScriptAction( Talk_10 );

		SetScriptAction( Action_20 ); // アイリスが移動
		// Runs between Action_20 and Action_21, so m_iris is hidden and the player and camera jump
		// to the item while the screen is dark.
		SetScriptAction( SB_FadeOutMapChange );
		SetScriptAction( Action_21 ); // うんだ
		SetScriptAction( WaitTime_01 );

		// 画面を元に戻す
		SetScriptAction( FadeIn );

		SetScriptAction( WaitTime_01 );
		SetScriptAction( Action_22 );
		SetScriptAction( WaitTime_005 );
		SetScriptAction( Action_23 );
		SetScriptAction( Action_24 );
		SetScriptAction( WaitTime_005 );
		SetScriptAction( Action_25 );
		SetScriptAction( WaitTime_02 );
		SetScriptAction( Action_26 ); // ヘルが来る
		SetScriptAction( Action_27 ); // 振り向く
		SetScriptAction( Talk_20 );

		// フェードアウト
		SetScriptAction( SB_FadeOutEv );

		// セットエンド
		SetScriptAction( SetEndEvent );
		// 画面を戻す
		SetScriptAction( FadeIn );

	}

	// 二人が喋る
	void Action_00()
	{
		SB_SetEmotion( m_iris,3, true );
		SB_SetEmotion( m_cat, 3, true );
		SB_SetCameraScroll( new Vector2( 39f, 13.5f ), 1.5f, true, true );
	}

	// 二人が喋る
	void Talk_00()
	{
		SetEvenTable( 90 );
	}

	// 主人公が寄っていく
	void Action_10()
	{
		SB_CharaCtrl_WALK( m_player, new Vector2( 39, 11 ), 2f, false );
		SB_SetEmotion( m_cat, 2, true );
	}

	// ねこが走っていく
	void Action_11()
	{
		SB_CharaCtrl_RUN( m_cat, new Vector2( 40, 18 ), 6f, false );
	}

	// アイリスが注意しようかな
	void Action_12()
	{
		SB_SetEmotion( m_iris, 2, true );
	}

	// アイリスが注意しようかな
	void Action_13()
	{
		// m_cat is hidden only after Action_11 started its run and a wait passed, so it leaves the
		// shot before vanishing.
		SB_SetHide( m_cat, true, true );
		SB_CharaCtrl_TURN( m_iris, m_player, 0.3f, true );
	}

	// アイリスが注意しようかな
	void Talk_10()
	{
		SetEvenTable( 95 );
	}

	// 注意するイベント
	void Action_20()
	{
		// アイリス　移動
		SB_CharaCtrl_WALK( m_iris, new Vector2( 39, 18 ), 2f, true );

		// 画面黒く..
		SB_FadeOutEx();
	}

	// うんだ
	void Action_21()
	{
		SB_SetHide( m_iris, true, true );

		// アイテム配置
		m_iteam = SB_CreateMapSpriteItem( 852, new Vector2( 39f, 17f ), 0.3f, 0, false );

		SB_ChangeBgm( 3 );
		SB_SetChara( m_player, new Vector2( 39f, 14f ), 180 );
		SB_SetEventCamera( true, new Vector2( 39f, 17f ), true, true, true );
	}

	// 何か不安だわ
	void Action_22()
	{
		// 主人公が不安
		SB_SetEmotion( m_player, 2, true );
	}

	// アイテムに近づく
	void Action_23()
	{
		// 主人公が移動
		SB_CharaCtrl_WALK( m_player, new Vector2( 39, 16 ), 2f, true );

	}

	// 捕まってきて
	void Action_24()
	{
		// 主人公　「よっしゃ」
		SB_CharaCtrl_MOTION( m_player, 6, false );
	}

	// つかんだ
	void Action_25()
	{
		// ボールを持つモーション
		m_holditem = SB_CharaCtrl_AttachItem( m_player,852, 0f );
		// The map sprite fades out while the same item 852 appears in the player's hand, so the
		// item is not seen twice; the SB_AddItem below puts 852 into the inventory.
		SB_HideMapSprite( m_iteam, true, false, 0.6f );

		SB_AddItem( 852 ); // ボール追加
	}

	// ヘルが来るよ
	void Action_26()
	{
		// 主人公のモーション止める
		SB_CharaCtrl_STAY( m_player, false );

		// Needs the reference kept by Action_25, so Action_25 must run before this step.
		SB_CharaCtrl_DettachItem( m_player, m_holditem);

		// 見えてなかったヘルヴァを表示
		SB_SetChara( m_heruba, new Vector2( 40, 16 ), 90 );
		SB_CharaCtrl_WARP_CORO( m_heruba, true );
	}

	// 振り向く
	void Action_27()
	{
		SB_CharaCtrl_TURN( m_player, m_heruba, 0.4f, true );
	}

	//「お兄ちゃん！」
	void Talk_20()
	{
		SetEvenTable( 112 );
	}

	// セットエンド
	void SetEndEvent()
	{
		// Every character loaded with SB_LoadChara in this scene is released here, including the
		// hidden m_heruba; m_player is not.
		m_iris.Release();
		m_cat.Release();
		m_heruba.Release();

		SB_ReleaseMapSprite( m_iteam );

		// 図鑑アンロック
		SB_EntryPictureBook_Chara( 13, false );

		// The camera is reset only in the callback, after the event map data has been ended.
		SB_EndEventdMapData( () =>
		{
			SB_ResetEventCamera( false ); // カメラ移動リセット
		} );
	}
}
