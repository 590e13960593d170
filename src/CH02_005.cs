/*
 * Plays a cutscene on event map 3. The player walks up to m_doc, both turn to the fixed angle 180
 * while the camera pans, and after a fade m_doc is hidden and m_heruba takes its old spot. _Start
 * queues a fade and SetInitialise, which queues map setup before the event steps, so both
 * characters are loaded before the steps use them. SetEndEvent releases both characters, sets flag
 * 1891, unlocks encyclopedia entry 27 and ends the event map.
 */
using UnityEngine;

public class CH02_005 : CH02_Common
{
	// CharacterController
	private BlgCharController m_doc; // 博士
	private BlgCharController m_heruba; // ヘル

	// コンストラクタ
	public CH02_005()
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
			m_doc = SB_LoadChara( 27, true );
			SB_SetChara( m_doc, new Vector2( 6f, 40f ), -90 );

			// おまけパート用
			m_heruba = SB_LoadChara( 31, true );
			// m_heruba stays hidden until Action_20_1 moves it to (6,40) and Action_22 reveals it.
			SB_SetHide( m_heruba, true, true );

			SB_SetChara( m_player, new Vector2( 13f, 40f ), 90 );
			// カメラ設定
			SB_SetEventCamera( true, new Vector2( 13.5f, 41f ), true, true, true );

			// BGM
			SB_ChangeBgm( 13 );
		});
	}

	// イベント内容
	void SetEventAct()
	{
		// 画面を元に戻す
		SetScriptAction( FadeIn );

		// 主人公からの疑問
		SetScriptAction( Talk_00 );

		// 主人公が近づく
		SetScriptAction( Action_10 );
		SetScriptAction( WaitTime_001 );

		// 主人公が近づく
		SetScriptAction( Talk_10 );

		// みんなでこっち見る
		SetScriptAction( Action_15 );
		SetScriptAction( WaitTime_01 );

		// 力付ける会
		SetScriptAction( Talk_15 );
		SetScriptAction( WaitTime_01 );

		// 部屋を出る
		SetScriptAction( Action_20 );
		// 画面を暗くする
		SetScriptAction( SB_FadeOutMapChange );

		// 博士を消す
		SetScriptAction( Action_20_1 );

		SetScriptAction( WaitTime_01 );

		// 画面を元に戻す
		SetScriptAction( FadeIn );

		SetScriptAction( WaitTime_01 );

		// 山を登る
		SetScriptAction( Action_21 );

		SetScriptAction( WaitTime_01 );

		// ヘル現る
		SetScriptAction( Action_22 );

		// ヘルの方を見る
		SetScriptAction( Action_23 );

		// アイテムゲット
		SetScriptAction( Talk_20 );

		// 画面を暗くする
		SetScriptAction( SB_FadeOutEv );

		// セットエンド
		SetScriptAction( SetEndEvent );
		// 画面を戻す
		SetScriptAction( FadeIn );

	}

	// 主人公からの疑問
	void Talk_00()
	{
		SetEvenTable( 170 );
	}

	// 主人公が近づく
	void Action_10()
	{
		// カメラスクロール
		SB_SetCameraScroll( new Vector2( 7.5f, 41f ), 2, true, false );

		// 主人公移動
		SB_CharaCtrl_WALK( m_player, new Vector2( 8, 40 ), 3f, true );
	}

	// 主人公が近づく
	void Talk_10()
	{
		SetEvenTable( 175 );
	}

	// みんなでこっち見る
	void Action_15()
	{
		// 博士の向きを変更
		SB_CharaCtrl_TURN( m_doc, 180f, 0.4f, true, false );
		// Both turn to the fixed angle 180f rather than toward a target character.
		SB_CharaCtrl_TURN( m_player, 180f, 0.4f, true, false );

		// カメラ変更
		SB_SetCameraScroll( new Vector2( 5f, 54.5f ), 2.2f, true, true );

	}

	// 力付ける会
	void Talk_15()
	{
		SetEvenTable( 184 );
	}

	// 部屋を出る
	void Action_20()
	{
		// 画面を暗くする
		SB_FadeOutEx();
	}

	void Action_20_1()
	{
		SB_SetHide( m_doc, true, true );

		SB_ChangeBgm( 21 );
		// m_heruba takes the spot and facing that m_doc had at setup, (6,40) at -90, while still
		// hidden. This happens on the dark screen between SB_FadeOutMapChange and FadeIn.
		SB_SetChara( m_heruba, new Vector2( 6f, 40f ), -90 );
		SB_SetEventCamera( true, new Vector2( 5f, 41f ), true, true, true );
	}

	// 山を登る
	void Action_21()
	{
		// 主人公の耳が赤くなって目を逸らす
		SB_SetEmotion( m_player, 13, true );
	}


	// ヘル現る
	void Action_22()
	{
		// 見えてなかったヘルヴァを表示
		SB_CharaCtrl_WARP_CORO( m_heruba, true );

	}

	// ヘルの方を見る
	void Action_23()
	{
		// 振り向く
		SB_CharaCtrl_TURN( m_player, m_heruba, 0.4f, true );
	}

	//「お兄ちゃん！」
	void Talk_20()
	{
		SetEvenTable( 187 );
	}

	// セットエンド
	void SetEndEvent()
	{
		// Flag 1891 is set only in this end step, so it is set only when the scene runs through to
		// its end.
		m_heruba.Release();
		m_doc.Release();

		// フラグをたてる
		EventManager.GetInstance().SetFlag( 1891 );

		// 図鑑アンロック
		SB_EntryPictureBook_Chara( 27, false );

		SB_EndEventdMapData( () =>
		{
			SB_ResetEventCamera( false ); // カメラ移動リセット
		} );
	}
}
