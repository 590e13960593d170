/*
 * Runs a scene on event map 7 after a map-change fade: four characters are placed, music 12 starts
 * and the player walks in, reacts, follows a camera scroll and walks to the group for tables 96
 * and 109. Two more characters, loaded hidden and without a position, are placed and warped in by
 * Action_20 before table 112. The end step releases all six, sets the next progress flags and
 * clears the three flags CH03_001 set.
 */
using UnityEngine;

public class CH03_002 : CH03_Common {

	BlgCharController m_mary;
	BlgCharController m_sam;
	BlgCharController m_dan;
	BlgCharController m_satomi;
	BlgCharController m_apis;
	BlgCharController m_ross;
	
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
		SB_LoadEventMapData(7,()=>{
			m_mary = SB_LoadChara(11, true);
			SB_SetChara(m_mary,new Vector2(17, 14), 0);
			
			m_sam = SB_LoadChara(19, true);
			SB_SetChara(m_sam,new Vector2(16, 12), 180);
			
			m_dan = SB_LoadChara(24, true);
			SB_SetChara(m_dan,new Vector2(17, 12), 180);
			
			m_satomi = SB_LoadChara(26, true);
			SB_SetChara(m_satomi,new Vector2(16, 14), 0);
			
			m_apis = SB_LoadChara(32, true);
			// Left without a position here; Action_20 places it just before it warps in.
			SB_SetHide(m_apis,true,true);
			
			m_ross = SB_LoadChara(33, true);
			SB_SetHide(m_ross,true,true);
			
			SB_SetChara(m_player,new Vector2(9, 16), 270);
			SB_SetEventCamera(true,new Vector2(9,14.5f), true, true, true);
			SB_ChangeBgm(12);
			SB_CharaCtrl_WALK(m_player, new Vector2(9,13),3, false);
			
		});
	}
	
	//start!!!!!!!!!!!
	void SetEventAct()
	{
		//フェードイン
		SetScriptAction(FadeIn);
		SetScriptAction(WaitTime_005);
		//エモーション
		SetScriptAction(Action_00);
		SetScriptAction(WaitTime_01);
		SetScriptAction(Action_01);
		SetScriptAction(Action_02);
		SetScriptAction(WaitTime_001);
		SetScriptAction(Talk_00);
		SetScriptAction(Action_10);
		SetScriptAction(Talk_10);
		SetScriptAction(Action_20);
		SetScriptAction(Action_21);
		SetScriptAction(Talk_20);
		SetScriptAction(SB_FadeOutEv);
		
		//マップ移動して消える
		SetScriptAction(SetEndEvent);
		//フェードイン
		SetScriptAction(FadeIn);
	}
	void Action_00()
	{
		SB_SetEmotion(m_player,2,true);
	}
	void Action_01()
	{
		// The camera scroll and the turn start in the same step, so the player turns while the
		// view moves.
		SB_SetCameraScroll(new Vector2(16.5f,14.5f),1.5f, true,false);
		SB_CharaCtrl_TURN(m_player, 270, 0.5f, false, true);
	}
	void Action_02()
	{
		SB_CharaCtrl_WALK(m_player, new Vector2(15,13), 3, true);
	}
	void Talk_00()
	{
		SetEvenTable(96);
	}
	void Action_10()
	{
		// Turns m_dan to face the player rather than to a fixed angle.
		SB_CharaCtrl_TURN(m_dan, m_player, 0.5f, true);
	}
	void Talk_10()
	{
		SetEvenTable(109);
	}
	void Action_20()
	{
		//アビスロイドが登場
		SB_SetChara(m_apis,new Vector2(14, 14), 270);
		// Both are placed facing 270 before the warp, so they appear already facing that way.
		SB_SetChara(m_ross,new Vector2(14, 13), 270);
		SB_CharaCtrl_WARP_CORO(m_apis, true);
		SB_CharaCtrl_WARP_CORO(m_ross, true);
	}
	void Action_21()
	{
		SB_CharaCtrl_TURN(m_player, 90, 0.5f, true);
	}
	void Talk_20()
	{
		SetEvenTable(112);
	}
	
	//終了
	void SetEndEvent()
	{
		m_mary.Release();
		m_sam.Release();
		m_dan.Release();
		m_satomi.Release();
		m_apis.Release();
		m_ross.Release();
		EventManager.GetInstance().SetFlag(1890);	//実験開始
		EventManager.GetInstance().SetFlag(1893);	//助手依頼
		EventManager.GetInstance().SetFlag(1882);	//助手発見
		EventManager.GetInstance().SetFlag(1898);	//英雄伝説１開始
		EventManager.GetInstance().SetFlag(1899);	//英雄伝説２開始
		EventManager.GetInstance().ResetFlag(1888);	//画像入手OFF
		EventManager.GetInstance().ResetFlag(1883);	//課題開始OFF
		EventManager.GetInstance().ResetFlag(1889);	//結果発表OFF
		//マップデータの終了
		SB_EndEventdMapData(()=>{
			SB_ResetEventCamera();
		});
	}
}
