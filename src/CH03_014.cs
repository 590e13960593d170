/*
 * Plays a short scene with m_iris on event map 5 and picks one of two dialogue tables by season.
 * When arg_f is not 1, the season comes from the game clock; when it is 1, arg_c decides instead.
 * Before loading, the shop state for the same character is updated with 5. SetEndEvent releases
 * m_iris and ends the event map while the screen is dark.
 */
using UnityEngine;

public class CH03_014 : CH03_Common {

	BlgCharController		m_iris;

	bool					m_isSummer;	//  夏イベント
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
		// For example, arg_f 0 in summer sets m_isSummer, and arg_f 1 with arg_c 1 sets it
		// whatever the clock says.
		if( arg_f != 1 )
		{
			//  新聞渡してない場合は夏イベント

			//  春	フラグ 
			//  夏	arg 1
			//  秋	arg 2
			//  冬	arg 3
			//  共通	arg f
			if( GameTimeController.GetInstance().GetTime().GetSeason() == HMtime.Season.Summer )
			{
				m_isSummer	=	true;
			}
		}
		else
		{
			//  新聞受け取りって場合はEVENTからでてるので
			//  定買でだしている場合はフラグ
			if( arg_c == 1 )
			{
				m_isSummer	=	true;
			}
		}

		//  アイリスの状態更新イベント発酵用フラグオン
		EventManager.GetInstance().UpDataIrisShopState( 5 );

		//  イベント用マップ読み込み開始
		SB_LoadEventMapData( 5, ()=>{

			//  アイリス
			m_iris		=	SB_LoadChara( 13 );
			SB_SetChara( m_iris, new Vector2( 25f+0.5f, 30f ), 0 );

			//  メインキャラ
			SB_SetChara( m_player, new Vector2( 25.5f, 29 ), 180 );

			//  イベントカメラON
			SB_SetEventCamera( true, new Vector2( 26f, 30.5f ), true, true, true );

		});
	}

	//  イベント動作設定
	void SetEventAct()
	{
		//  画面フェードイン
		SetScriptAction( FadeIn );


		//  移動する
		SetScriptAction( Action_00 );

		//  会話　
		SetScriptAction( Talk_00 );


		//  画面暗転
		SetScriptAction( FadeOut );

		//  何かしら画面に映っている場合は消す



		//  消えていた場合はここでだす
		SetScriptAction( SetEndEvent );

		//  画面フェードイン
		SetScriptAction( FadeIn );
	}







	//============================================================
	//  【動作】

	void Action_00()
	{

	}






	//============================================================
	//  【会話】

	void Talk_00()
	{
		int		talkid;			//  話すID

		//  夏イベント
		talkid		=	332;

		// Table 332 is the default and 335 is used when m_isSummer is true.
		if( m_isSummer == true )
		{
			talkid	=	335;
		}

		SetEvenTable( talkid );
	}



	void SetEndEvent()
	{
		m_iris.Release();

		// The event camera is reset only after the event map has ended, inside its callback.
		SB_EndEventdMapData( ()=>{

			SB_ResetEventCamera( false );

		});
	}
}
