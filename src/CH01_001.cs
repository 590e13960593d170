/*
 * Loads map 8 with the player at an event position and a hidden character that warps in, then runs
 * two dialogue blocks around a motion and a turn. After the fade-out it releases the character,
 * sets flag 1903 and ends the event map; CH01_003 and CH01_004 later reset that flag.
 */
using UnityEngine;

public class CH01_001 : CH01_Common
{
	//	switch差分
	BlgCharController m_chara;


	// Use this for initialization
	protected override void _Start()
	{
		//	共通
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
		
		// Undoes the hide applied by CH01_000 before the map loads, matching what CH01_000's
		// EndEventProcess already does.
		SB_SetHide( m_player, false, false) ;
		SB_LoadEventMapData( 8, () => {
			//	ヘルバー
			m_chara = SB_LoadChara(31, true);
			SB_SetCharaEventPos( m_chara, 3, -1.0f, 0.0f, 210, false);
			SB_SetHide( m_chara, true, true) ;
			//	進行方向
			SB_SetCharaEventPos( m_player, 2, 0.0f, 0.0f, -1, true);
			//	カメラ
			SB_SetEventCamera(true, new Vector2(10.0f,6.6f), true, true, true);
		});
	}

	void SetEventAct()	
	{
		SetScriptAction(FadeIn);
		SetScriptAction(Action_00);
		SetScriptAction(Talk_00);
		SetScriptAction(Action_10);
		SetScriptAction(Action_11);
		SetScriptAction(Talk_10);
		SetScriptAction(SB_FadeOutEv);
		SetScriptAction(SetEndEvent);
		SetScriptAction(FadeIn);
	}

	void Action_00()
	{
		SB_CharaCtrl_WARP_CORO(m_chara, true);
	}

	void Talk_00()
	{
		SetEvenTable(4);
	}

	void Action_10()
	{
		//	再生ライン
		SB_CharaCtrl_SLEEP( m_player, 51, 3, false, false, 0) ;
	}

	void Action_11()
	{
		SB_CharaCtrl_TURN( m_player, m_chara, 0.3f, true) ;
	}

	void Talk_10()
	{
		SetEvenTable(6);
	}

	void SetEndEvent()
	{
		///	ヘルバー
		m_chara.Release();
		EventManager.GetInstance().SetFlag(1903);
		
		SB_EndEventdMapData( () => {
			SB_ResetEventCamera(false);
		});
	}
}
