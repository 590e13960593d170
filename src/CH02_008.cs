/*
 * Plays a scene where m_ganji talks and then gives the player item 473. When arg_f is 1, Debuginit
 * first places the player on map 3 and SetStartData loads m_ganji beside it. Otherwise the scene
 * reuses EventManager's m_talkNPC. SetEndEvent unlocks entry 21 with true and ends map 3.
 */
using UnityEngine;

public class CH02_008 : CH02_Common
{
	// CharacterController
	private BlgCharController m_ganji; // ガンジ

	// コンストラクタ
	public CH02_008()
	{
	}

	//データロード開始
	protected override void _Start()
	{
		if( arg_f == 1 )
		{
			SetScriptAction( Debuginit );
			SetScriptAction( FadeIn );

			SetScriptAction( SetInitialise );
		}
		else
		{
			SetScriptAction( SetInitialise );
		}
	}

	void Debuginit()
	{
		SB_EndEventdMapData( 3, () =>
		{
			SB_SetChara( m_player, new Vector2( 46f, 46f ), 270 );
		} );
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
		if ( arg_f == 1 )
		{
			// 登場キャラクター
			m_ganji = SB_LoadChara( 21, true );
			// m_ganji at (47,46) stands one tile beside the player, who was placed at (46,46) by
			// Debuginit.
			SB_SetChara( m_ganji, new Vector2( 47f, 46f ), 90 );
		}
		else
		{
			m_ganji = EventManager.GetInstance().m_talkNPC;
		}
	}

	// イベント内容
	void SetEventAct()
	{
		//「ちゅいたがんばるからね」
		SetScriptAction( Talk_00 );

		// ガンジから出る
		SetScriptAction( Action_10 );
		SetScriptAction( WaitTime_01 );

		// 画面を暗くする
		SetScriptAction( SB_FadeOutEv );

		// セットエンド
		SetScriptAction( SetEndEvent );
		// 画面を戻す
		SetScriptAction( FadeIn );

	}

	//「ちゅいたがんばるからね」
	void Talk_00()
	{
		SetEvenTable( 217 );
	}

	// ガンジから出る
	void Action_10()
	{
		// ガンジが主人公に渡す
		SB_PresentActionEx( m_ganji, m_player, 473, 1 );
	}

	// セットエンド
	void SetEndEvent()
	{
		// 図鑑アンロック
		SB_EntryPictureBook_Chara( 21, true ); // 影ガンジ解放

		SB_EndEventdMapData( 3 );
	}
}
