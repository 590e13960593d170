/*
 * Plays a scene on event map 5: the camera scrolls to one spot and back to its starting point, a
 * hidden character warps in beside the player for table 125, and the end clears flag 1904, which
 * CH03_003 set.
 */
using UnityEngine;

public class CH03_004 : CH03_Common {

	BlgCharController m_apis;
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
		SB_LoadEventMapData(5,()=>{
			//アビスロイド
			m_apis = SB_LoadChara(32, true);
			SB_SetChara(m_apis ,new Vector2(30,19),0);
			// Placed next to the player but hidden until Action_02.
			SB_SetHide(m_apis,true,true);
			//主人公
			SB_SetChara(m_player,new Vector2(31,19), 0);
			SB_SetEventCamera(true,new Vector2(32,19), true, true, true);
		});
	}
	
	//start!!!!!!!!!!!
	void SetEventAct()
	{
		//フェードイン
		SetScriptAction(FadeIn);
		//キノコ見つける
		SetScriptAction(Action_00);
		SetScriptAction(WaitTime_02);
		//ふと気付く
		SetScriptAction(Action_01);
		//アビスロイド登場
		SetScriptAction(Action_02);
		//ねー
		SetScriptAction(Talk_00);
		//マップ移動して消える
		SetScriptAction(SB_FadeOutEv);
		SetScriptAction(SetEndEvent);
		//フェードイン
		SetScriptAction(FadeIn);
	}
	
	//キノコ見つける
	void Action_00()
	{
		SB_SetCameraScroll(new Vector2(30,13.5f), 2, true);
	}
	//ふと気付く
	void Action_01()
	{
		// Returns the camera to the same point SB_SetEventCamera used in SetStartData.
		SB_SetCameraScroll(new Vector2(32,19), 2, true);
	}
	//アビスロイド登場
	void Action_02()
	{
		SB_CharaCtrl_WARP_CORO(m_apis, true);
	}
	//ねー
	void Talk_00()
	{
		SetEvenTable(125);
	}
	
	//終了
	void SetEndEvent()
	{
		m_apis.Release();
		EventManager.GetInstance().ResetFlag(1904);	//独りごとOFF
		//マップデータの終了
		SB_EndEventdMapData(()=>{
			SB_ResetEventCamera();
		});
	}
}
