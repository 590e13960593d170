/*
 * Loads event map 8 with m_verse and the player placed by offsets from event position 1, and plays
 * sound effects around the fade-in. It shows dialogue table 345, then releases m_verse, ends the
 * map and resets the camera before fading back in.
 */
using UnityEngine;

public class CH03_017 : CH03_Common {

	BlgCharController		m_verse;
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
		SB_LoadEventMapData( 8, ()=>{


			//  ヴェルス船長
			m_verse		=	SB_LoadChara( 18 );
			// The two are placed one unit to either side of event position 1 on x, with opposite
			// facings of 90 and 270.
			SB_SetCharaEventPos( m_verse, 1, 1f, 0f, 90 );

			//  メインキャラ
			SB_SetCharaEventPos( m_player, 1, -1f, 0f, 270 );

			//  イベントカメラON
			SB_SetEventCamera( false, default(Vector2), true, true, true );

			SB_PlaySe( 85 );

		});
	}

	//  イベント動作設定
	void SetEventAct()
	{
		SetScriptAction( WaitTime_01 );
		// Action_00 plays sound 86 once before the fade-in and once after it.
		SetScriptAction( Action_00 );
		//  画面フェードイン
		SetScriptAction( FadeIn );
		SetScriptAction( Action_00 );

		//  会話
		SetScriptAction( Talk_00 );

		//  画面暗転
		SetScriptAction( SB_FadeOutEv );

		SetScriptAction( SetEndEvent );

		//  画面フェードイン
		SetScriptAction( FadeIn );
	}





	//============================================================
	//  【動作】

	void Action_00()
	{
		SB_PlaySe( 86 );
	}



	//============================================================
	//  【会話】

	void Talk_00()
	{
		SetEvenTable( 345 );
	}

	void SetEndEvent()
	{
		m_verse.Release();

		SB_EndEventdMapData( ()=>{

			SB_ResetEventCamera( false );

		});
	}

}
