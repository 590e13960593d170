/*
 * Plays a scene on event map 3 that opens with the player in the COOKING_VEGETABLE motion beside
 * m_heruba in the Die1 motion, under BGM 21. max, loaded hidden, is shown and runs in. m_heruba
 * then walks to the player, jin and dan run from x 40 to 46, and max steps to (47, 8), with
 * dialogue tables 60, 63 and 67 between these moves. SetEndEvent releases the four loaded
 * characters and sets no flags.
 */
using UnityEngine;

/// <summary>
/// 不食の子
/// </summary>
public class CH02_001_2 : CH02_Common
{
	BlgCharController m_heruba;
	private BlgCharController m_jin;
	private BlgCharController m_dan ;
	private BlgCharController m_max ;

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
		SB_LoadEventMapData(3, delegate
		{
			m_jin = SB_LoadChara(16, true);
			SB_SetChara(m_jin, new Vector2(40f, 8f), 270);

			m_dan = SB_LoadChara(24, true);
			SB_SetChara(m_dan, new Vector2(40f, 7f), 270);

			m_max = SB_LoadChara(39, true);
			SB_SetChara(m_max, new Vector2(41f, 8f), 270);
			SB_SetHide(m_max, true, true);



			m_heruba = SB_LoadChara(31, true);
			SB_SetChara(m_heruba, new Vector2(49f, 10f), 45);

			SB_SetChara(m_player, new Vector2(48f, 9f), 225);
			SB_SetEventCamera(true, new Vector2(48f, 10f), true, true, true);

			SB_CharaCtrl_MOTION(m_player, (int)PlayerAction.Kind.COOKING_VEGETABLE);
			SB_CharaCtrl_NPC_MOTION(m_heruba, (int)DBaccessor.CharacterData.Motion.Die1);
			SB_ChangeBgm(21);
		});
	}

	void SetEventAct()
	{
		SetScriptAction(FadeIn);

		//▼あの世の門

		SetScriptAction(WaitTime_01);

		SetScriptAction(Action_20);

		SetScriptAction(Action_21);

		SetScriptAction(Action_22);

		SetScriptAction(Talk_20);

		SetScriptAction(Action_30);

		SetScriptAction(Action_31);

		SetScriptAction(Action_32);

		SetScriptAction(WaitTime_001);

		SetScriptAction(Talk_30);

		SetScriptAction(Action_40);

		SetScriptAction(Action_41);

		SetScriptAction(Talk_40);

		SetScriptAction(SB_FadeOutEv);

		SetScriptAction(SetEndEvent);

		SetScriptAction(FadeIn);
	}

	// ▼ベートたちの帰りを待つ

	void Action_20()
	{
		SB_SetHide(m_max, false, false);

		SB_PlaySe(73);
		// max runs seven cells in x, from (41, 8) to (48, 8), the cell next to the player at (48,
		// 9).
		SB_CharaCtrl_RUN(m_max, new Vector2(48f, 8), 6, true);
	}

	//▼リンりんが訪れる

	void Action_21()
	{

		SB_PlaySe(73);
		SB_CharaCtrl_TURN(m_max, m_player, 0.3f, true); 
	}

	void Action_22()
	{
		// Both characters begin this step in the motions set in SetStartData: COOKING_VEGETABLE
		// for the player and Die1 for m_heruba.
		SB_CharaCtrl_STAY(m_player, true);
		SB_CharaCtrl_STAY(m_heruba);
	}

	void Talk_20()
	{
		SetEvenTable(60);
	}

	//▼ベートとジンが来る

	void Action_30()
	{
		SB_CharaCtrl_TURN(m_player, m_max, 0.4f);
		// m_heruba moves one cell in x, from (49, 10) to (48, 10), right beside the player at (48,
		// 9).
		SB_CharaCtrl_WALK(m_heruba, new Vector2(48f, 10f), 2, true);
	}

	void Action_31()
	{				
		SB_CharaCtrl_TURN(m_heruba, m_player, 0.4f, true);
	}

	void Action_32()
	{
		SB_CharaCtrl_RUN(m_jin, new Vector2(46f, 8f), 6, true);
		SB_CharaCtrl_RUN(m_dan, new Vector2(46f, 7f), 6, true);
	}

	void Talk_30()
	{
		SetEvenTable(63);
	}

	void Action_40()
	{
		SB_CharaCtrl_WALK(m_max, new Vector2(47f, 8), 2, true);
	}

	void Action_41()
	{		
		SB_CharaCtrl_TURN(m_player, m_max, 0.3f, true); 
	}

	void Talk_40()
	{
		SetEvenTable(67);
	}

	void SetEndEvent()
	{
		m_jin.Release();
		m_dan.Release();
		m_max.Release();
		m_heruba.Release();

		SB_EndEventdMapData(delegate
		{
			SB_ResetEventCamera(false);
		});
	}

}
