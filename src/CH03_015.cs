/*
 * Plays dialogue table 338, then fades out, ends event map 5 and fades back in. It loads no map or
 * characters of its own.
 */
using UnityEngine;

public class CH03_015 : CH03_Common {

	//============================================================

	//  開始地点
	protected override void _Start()
	{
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
	}

	//  イベント動作設定
	void SetEventAct()
	{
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
	//  【会話】

	void Talk_00()
	{
		SetEvenTable( 338 );
	}


	void SetEndEvent()
	{
		// Runs between FadeOut and FadeIn, so ending map 5 happens while the screen is dark.
		SB_EndEventdMapData( 5 );
	}
}
