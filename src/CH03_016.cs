/*
 * Plays only dialogue table 341, with no fades, map load or characters. The empty SetStartData
 * keeps the same two-step initialise pattern as the other scenes.
 */
using UnityEngine;

public class CH03_016 : CH03_Common {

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
	}
	//============================================================
	//  【会話】

	void Talk_00()
	{
		SetEvenTable( 341 );
	}
}
