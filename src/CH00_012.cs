/*
 * Continues from CH00_011 with a camera zoom and scroll, a dialogue block, a paired walk of the
 * loaded character and the player with a follow-up emotion, and a second dialogue block. After the
 * fade-out the character is released and the event map is ended with a camera reset, then the
 * queue fades back in.
 */
using UnityEngine;

public class CH00_012 : CH00_Common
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
		SB_LoadEventMapData( 6, () => {
		//	カーマイン
		m_chara = SB_LoadChara(9, true);
		SB_SetChara(m_chara, new Vector2(22.0f, 19.0f), 180);
		//	進行方向
		SB_SetChara(m_player, new Vector2(21.0f, 19.0f), 180);
		//	カメラ
		SB_SetEventCamera(true, new Vector2(22.0f, 21.0f) , true, true, true);
		});
	}

	void SetEventAct()	
	{
		SetScriptAction(FadeIn);
		SetScriptAction(Action_00);
		SetScriptAction(WaitTime_01);
		SetScriptAction(Talk_00);
		SetScriptAction(Action_10);
		SetScriptAction(WaitTime_005);
		SetScriptAction(Action_11);
		SetScriptAction(WaitTime_01);
		SetScriptAction(Talk_10);
		SetScriptAction(SB_FadeOutEv);
		// Sits between the fade-out and the last fade-in, so the character release and map
		// teardown happen before the screen returns.
		SetScriptAction(SetEndEvent);
		SetScriptAction(FadeIn);
	}

	void Action_00()
	{
		SB_SetCameraZoom(1.4f, 3.0f);
		SB_SetCameraScroll(new Vector2(22.0f,33.5f), 3.0f, true,false);
	}

	void Talk_00()
	{
		SetEvenTable(128);
	}

	void Action_10()
	{
		SB_SetCameraScroll(new Vector2(22.0f,26.0f), 2.0f, true,false);
		SB_CharaCtrl_WALK(m_chara, new Vector2(22.0f, 24.0f), 2.0f, false);
		SB_CharaCtrl_WALK(m_player, new Vector2(21.0f, 24.0f), 2.0f, true);
	}

	void Action_11()
	{
		SB_SetEmotion( m_player, 2, true) ;
	}
	
	void Talk_10()
	{
		SetEvenTable(140);
	}

	void SetEndEvent()
	{
		m_chara.Release();
		SB_EndEventdMapData( () => {
			SB_ResetEventCamera(false);
		});
	}
}
