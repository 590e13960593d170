/*
 * Plays a short cutscene on event map 3: the player calls out, m_mary shows emotion 2 and turns to
 * face the player, and a second dialogue table follows. Setup is queued before the event steps.
 * SetEndEvent releases m_mary, unlocks encyclopedia entry 11 and resets the camera once the map
 * data has ended.
 */
using UnityEngine;

public class CH02_006 : CH02_Common
{
	// CharacterController
	private BlgCharController m_mary; // マリー

	// コンストラクタ
	public CH02_006()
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
			m_mary = SB_LoadChara( 11, true );
			SB_SetChara( m_mary, new Vector2( 33f, 31.5f ), 180 );

			SB_SetChara( m_player, new Vector2( 33f, 28f ), 180 );
			// カメラ設定
			SB_SetEventCamera( true, new Vector2( 33.5f, 32f ), true, true, true );

			// The walk is started inside the load callback, so the player is already heading from
			// (33,28) to (33,30), one and a half tiles below m_mary at (33,31.5), as the scene
			// fades in.
			SB_CharaCtrl_WALK( m_player, new Vector2( 33, 30 ), 2f, false );

			// BGM
			SB_ChangeBgm( 3 );

		});
	}

	// イベント内容
	void SetEventAct()
	{
		// 画面を元に戻す
		SetScriptAction( FadeIn );

		// 呼ばれても気が付かない
		SetScriptAction( WaitTime_01 );
		// 主人公からの声かけ
		SetScriptAction( Talk_00 );

		// マリーが主人公を見る
		SetScriptAction( Action_10 );
		SetScriptAction( WaitTime_01 );

		// マリーが振り向く
		SetScriptAction( Action_11 );

		// 主人公困る
		SetScriptAction( Talk_10 );

		// 画面を暗くする
		SetScriptAction( SB_FadeOutEv );

		// セットエンド
		SetScriptAction( SetEndEvent );
		// 画面を戻す
		SetScriptAction( FadeIn );

	}

	// 主人公からの声かけ
	void Talk_00()
	{
		SetEvenTable( 194 );
	}

	// マリーが主人公を見る
	void Action_10()
	{
		// おめめぐるぐる
		SB_SetEmotion( m_mary, 2, true );
	}

	// マリーが振り向く
	void Action_11()
	{
		// マリー主人公に向く
		SB_CharaCtrl_TURN( m_mary, m_player, 0.5f, true );
	}

	// 主人公困る
	void Talk_10()
	{
		SetEvenTable( 196 );
	}

	// セットエンド
	void SetEndEvent()
	{
		m_mary.Release();

		// 図鑑アンロック
		SB_EntryPictureBook_Chara( 11, false );

		SB_EndEventdMapData( () =>
		{
			SB_ResetEventCamera( false ); // カメラ移動リセット
		} );
	}
}
