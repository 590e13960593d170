/*
 * Plays a scene in which the player hands m_ganji item 382. Two dialogue tables run around m_ganji
 * turning and showing emotion 14 with sound 50. The scene ends by fading out and loading a map
 * rather than ending the event map. Setup follows the same arg_f split as CH02_008, but with the
 * two positions swapped. EndEventProcess then uses up one item 382 and names CH02_010 as the next
 * script.
 */
using UnityEngine;

public class CH02_009 : CH02_Common
{
	// CharacterController
	private BlgCharController m_ganji; // ガンジ

	// コンストラクタ
	public CH02_009()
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
			SB_SetChara( m_player, new Vector2( 47f, 46f ), 90 );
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
			SB_SetChara( m_ganji, new Vector2( 46f, 46f ), 270 );
			SetScriptAction( WaitTime_01 );
		}
		else
		{
			m_ganji = EventManager.GetInstance().m_talkNPC;
		}
	}

	// イベント内容
	void SetEventAct()
	{
		// 疑惑
		SetScriptAction( Action_00 );

		//「ちゅいたがんばるからね」
		SetScriptAction( Talk_00 );

		// ガンジが主人公を指さす
		SetScriptAction( Action_10 );

		// ガンジが悩む
		SetScriptAction( Action_11 );
		SetScriptAction( WaitTime_01 );

		// 主人公が「いや、俺が食べました」
		SetScriptAction( Talk_10 );

		// マップ移動
		SetScriptAction( SB_FadeOutEvLoadMap );
	}

	// 疑惑
	void Action_00()
	{
		SB_PresentActionEx(m_player, m_ganji, 382, 1, false );
	}

	//「ちゅいたがんばるからね」
	void Talk_00()
	{
		SetEvenTable( 229 );
	}

	// ガンジが主人公を指さす
	void Action_10()
	{
		// ガンジが主人公を見つめる
		SB_CharaCtrl_TURN( m_ganji, 0f, 0.3f, true, true );
	}

	// ガンジが悩む
	void Action_11()
	{
		//ガンジが困る
		SB_SetEmotion( m_ganji, 14, true );

		SB_PlaySe( 50 );
	}

	// 主人公が「いや、俺が食べました」
	void Talk_10()
	{
		SetEvenTable( 232 );
	}

	public override void EndEventProcess()
	{
		// ドーナツを消費
		SB_UseItem( 382, 1 );
		SetAfterScript("CH02_010");
	}
}
