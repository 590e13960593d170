/*
 * Plays a scene on event map 8 with music 21: the player reacts in a sleep motion, a hidden
 * character warps in and the player turns toward it for table 121. The end sets flag 1904, which
 * CH03_004 clears.
 */
using UnityEngine;

public class CH03_003 : CH03_Common {

	BlgCharController m_apis;
	protected override void _Start()
	{
		SetScriptAction(SB_FadeOutMapChange);
		SetScriptAction(SetInitialise);
	}
	
	void SetInitialise()
	{
		SetScriptAction(SetStartData);
		SetScriptAction(SetEventAct);
	}
	
	void SetStartData()
	{
		SB_LoadEventMapData(8,()=>{
			//アビスロイド
			m_apis = SB_LoadChara(32, true);
			// Placed at event position 3 with the values shown, then kept hidden until Action_01
			// warps it in.
			SB_SetCharaEventPos(m_apis ,3,-2,0,270,false);
			SB_SetHide(m_apis,true,true);
			//主人公
			SB_SetCharaEventPos(m_player,2,0f,0f,-1,true);
			SB_SetEventCamera(false, new Vector2(),true, true, true);
			
			//主人公。BGM変更
			SB_ChangeBgm(21);
			
		});
	}
	
	//start!!!!!!!!!!!
	void SetEventAct()
	{
		//フェードイン
		SetScriptAction(FadeIn);
		//主人公びっくり～。アビスロイドこわい
		SetScriptAction(Action_00);
		//アビスロイド登場
		SetScriptAction(Action_01);
		//興奮
		SetScriptAction(Action_02);
		//ねー
		SetScriptAction(Talk_00);
		//マップ移動して消える
		SetScriptAction(SB_FadeOutEv);
		SetScriptAction(SetEndEvent);
		//フェードイン
		SetScriptAction(FadeIn);
	}
	
	//主人公びっくり～。アビスロイドこわい
	void Action_00()
	{
		SB_CharaCtrl_SLEEP(m_player, 51, 3,false, true, 0);
	}
	//アビスロイド登場。話しかけてくる
	void Action_01()
	{
		SB_CharaCtrl_WARP_CORO(m_apis, true);
	}
	//興奮
	void Action_02()
	{
		// Turns the player toward the warped-in character over 0.4 rather than to a fixed angle.
		SB_CharaCtrl_TURN(m_player, m_apis, 0.4f, true);
	}
	
	void Talk_00()
	{
		SetEvenTable(121);
	}
	
	//終了
	void SetEndEvent()
	{
		m_apis.Release();
		EventManager.GetInstance().SetFlag(1904);	//独りごと開始
		//マップデータの終了
		SB_EndEventdMapData(()=>{
			SB_ResetEventCamera();
		});
	}
}
