/*
 * Plays a scene on map 7 in which the player reacts to a sound and m_satomi runs up twice with
 * turns and emotions. m_heruba, placed hidden, warps in before the last of three dialogue blocks.
 * The ending runs between the fade-out and the final fade-in: it releases both characters,
 * registers character 26 in the picture book, sets flag 1893 and clears flag 1903.
 */
using UnityEngine;

public class CH01_004 : CH01_Common
{
	//	switch差分
	BlgCharController m_satomi;
	BlgCharController m_heruba;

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
		SB_LoadEventMapData( 7, () => {
			//	サトミ
			m_satomi = SB_LoadChara(26, true);
			SB_SetChara(m_satomi, new Vector2(35.0f, 4.0f), 270);
			//	ヘルバー
			m_heruba = SB_LoadChara(31, true);
			SB_SetChara(m_heruba, new Vector2(39.0f, 3.0f), 270);
			// Stays hidden until Action_25 warps m_heruba in, just before Talk_20.
			SB_SetHide( m_heruba, true, true) ;
			//	進行方向
			SB_SetChara(m_player, new Vector2(43.0f, 4.0f), 180);
			//	カメラ
			SB_SetEventCamera(true, new Vector2(44.0f,5.5f), true, true, true);
		});
	}

	void SetEventAct()	
	{
		SetScriptAction(FadeIn);
		SetScriptAction(Action_00);
		SetScriptAction(WaitTime_005);
		SetScriptAction(Action_01);
		SetScriptAction(WaitTime_02);
		SetScriptAction(Action_02);
		SetScriptAction(Action_03);
		SetScriptAction(Talk_00);
		SetScriptAction(Action_10);
		SetScriptAction(Action_11);
		SetScriptAction(Talk_10);
		SetScriptAction(Action_20);
		SetScriptAction(Action_21);
		SetScriptAction(Action_22);
		SetScriptAction(WaitTime_01);
		SetScriptAction(Action_23);
		SetScriptAction(Action_24);
		SetScriptAction(WaitTime_01);
		SetScriptAction(Action_25);
		SetScriptAction(Talk_20);
		SetScriptAction(SB_FadeOutEv);
		SetScriptAction(SetEndEvent);
		SetScriptAction(FadeIn);
	}

	void Action_00()
	{
		SB_CharaCtrl_MOTION(m_player, 34, false);
	}

	void Action_01()
	{
		SB_PlaySe(85);
	}

	void Action_02()
	{
		SB_CharaCtrl_WALK(m_player, new Vector2(43.0f,3.0f), 2.0f, true);
	}

	void Action_03()
	{
		SB_CharaCtrl_MOTION(m_player, 82, true);
		SB_SetEmotion( m_player, 1 , true) ;
	}

	void Talk_00()
	{
		SetEvenTable(52);
	}

	void Action_10()
	{
		// m_satomi runs from x 35 to 41 here and on to 43, 4 in Action_20, the tile the player
		// left when walking to 43, 3 in Action_02.
		SB_CharaCtrl_RUN(m_satomi, new Vector2(41.0f,4.0f), 6.0f, true);
	}

	void Action_11()
	{
		SB_CharaCtrl_TURN( m_satomi, m_player, 0.3f, false);
		SB_CharaCtrl_TURN( m_player, m_satomi, 0.3f, true);
	}

	void Talk_10()
	{
		SetEvenTable(54);
	}

	void Action_20()
	{
		SB_CharaCtrl_RUN(m_satomi, new Vector2(43.0f,4.0f), 6.0f, true);
	}

	void Action_21()
	{
		SB_CharaCtrl_TURN(m_satomi, m_player, 0.3f, true);
	}

	void Action_22()
	{
		SB_CharaCtrl_MOTION(m_satomi, 83, false);
		SB_SetEmotion(m_satomi, 4, true);
	}

	void Action_23()
	{
		// Brings the player to 40, 3, beside m_heruba's hidden spot at 39, 3, where it warps in
		// during Action_25.
		SB_CharaCtrl_WALK(m_player, new Vector2(40.0f,3.0f), 2.0f, true);
	}

	void Action_24()
	{
		SB_SetEmotion(m_player, 11, true);
		SB_CharaCtrl_MOTION(m_player, 84, false);
	}

	void Action_25()
	{
		//	ヘルバー
		SB_CharaCtrl_WARP_CORO(m_heruba, true);
	}

	void Talk_20()
	{
		SetEvenTable(62);
	}

	void SetEndEvent()
	{
		
		///サトミ
		m_satomi.Release();
		/// ヘルバー
		m_heruba.Release();
		/// サトミ
		SB_EntryPictureBook_Chara(26, false);
		/// BASICDATA-1893	1
		EventManager.GetInstance().SetFlag(1893);
		/// BASICDATA-1903	0
		EventManager.GetInstance().ResetFlag(1903);
		
		// Map teardown comes last, so the releases and flag changes are done before the camera
		// reset in the callback.
		SB_EndEventdMapData( () => {
			SB_ResetEventCamera(false);
		});
	}
}
