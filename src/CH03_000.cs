/*
 * Plays a short scene on event map 8 with the weather held: the player, placed at event position 2
 * with a fixed camera, speaks from table 1, staggers in a sleep motion and speaks from table 3,
 * then the map data ends between a fade-out and a fade-in.
 */
using UnityEngine;

public class CH03_000 : CH03_Common {

	protected override void _Start()
	{
		SetScriptAction(FadeOut);
		SetScriptAction(SetInitialise);
	}
	
	void SetInitialise()
	{
		SetScriptAction(SetStartData);
		SetScriptAction(SetEventAct);
	}
	
	void SetStartData()
	{
		SB_SetWeatherHold(4, true, true);

		SB_LoadEventMapData(8,()=>{
			SB_SetCharaEventPos(m_player, 2, 0, 0, -1, true);
			SB_SetEventCamera(false, new Vector2(),true, true, true);
		});
	}
	
	//start!!!!!!!!!!!
	void SetEventAct()
	{
		//フェードイン
		SetScriptAction(FadeIn);
		//市場で話す
		SetScriptAction(Talk_00);
		//フラフラ移動
		SetScriptAction(Action_10);
		//気絶宣言
		SetScriptAction(Talk_10);
		//フェードしてマップ移動
		SetScriptAction(FadeOut);
		// The closing fade-in is queued after the map data ends, so the screen stays dark during
		// the change.
		SetScriptAction(SetEndEvent);
		//フェードイン
		SetScriptAction(FadeIn);
	}

	//市場で話す
	void Talk_00()
	{
		SetEvenTable(1);
	}
	//フラフラ移動
	void Action_10()
	{
		SB_CharaCtrl_SLEEP(m_player, 51, 3,false, false, 0);
	}
	//気絶宣言
	void Talk_10()
	{
		SetEvenTable(3);
	}

	//終了
	void SetEndEvent()
	{
		//マップデータの終了
		SB_EndEventdMapData(()=>{
			SB_ResetEventCamera();
		});
	}
}
