/*
 * Runs a scripted scene as a chain of steps registered with SetScriptAction: setup loads the map
 * and places the characters, then walk, turn, motion, wait and talk steps lead to a three-way
 * choice. The dialog callback stores the choice in m_nSelect and only then registers the closing
 * steps, which read it. m_elma and m_holditem are set early and undone in SetEndEvent.
 */
using System;
using UnityEngine;

public class C101_000 : Dear_Common
{
	private BlgCharController m_elma;

	private int m_nSelect;

	/// <summary>
	/// Set by Action_12_1 and needed by SetEndEvent to detach the same sprite from the player.
	/// </summary>
	private BlgSprite m_holditem;

	protected override void _Start()
	{
		SetScriptAction(new Action(FadeOut));
		SetScriptAction(new Action(SetInitialise));
	}

	private void SetInitialise()
	{
		SetScriptAction(new Action(SetStartData));
		SetScriptAction(new Action(SetEventAct));
	}

	private void SetStartData()
	{
		// Characters, ground and camera are set inside this callback, so they are placed only
		// after the event map data has loaded.
		SB_LoadEventMapData(2, delegate
		{
			m_elma = SB_LoadChara(10, true);
			SB_SetChara(m_elma, new Vector2(10f, 26f), -90);
			SB_SetChara(m_player, new Vector2(15f, 27f), 0);
			SB_SetGround_PopGrass(11, 26);
			SB_SetEventCamera(true, new Vector2(15f, 28f), true, true, true);
		});
	}

	private void SetEventAct()
	{
		SetScriptAction(new Action(FadeIn));
		SetScriptAction(new Action(Action_00));
		SetScriptAction(new Action(Talk_00));
		SetScriptAction(new Action(Action_10));
		SetScriptAction(new Action(Action_10_1));
		SetScriptAction(new Action(Talk_10));
		SetScriptAction(new Action(Action_11));
		SetScriptAction(new Action(Action_11_1));
		SetScriptAction(new Action(WaitTime_005));
		SetScriptAction(new Action(Action_11_2));
		SetScriptAction(new Action(WaitTime_01));
		SetScriptAction(new Action(Talk_11));
		SetScriptAction(new Action(Action_12));
		SetScriptAction(new Action(Action_12_1));
		SetScriptAction(new Action(WaitTime_01));
		SetScriptAction(new Action(Talk_12));
		SetScriptAction(new Action(Action_Select));
	}

	private void Action_00()
	{
		SB_SetEmotion(m_elma, 5, true);
		SB_SetCameraScroll(new Vector2(11f, 27f), 1.5f, true, true);
	}

	private void Talk_00()
	{
		SetEvenTable(223);
	}

	private void Action_10()
	{
		SB_CharaCtrl_WALK(m_player, new Vector2(11f, 27f), 2f, true);
	}

	private void Action_10_1()
	{
		SB_CharaCtrl_TURN(m_player, m_elma, 0.4f, false);
		SB_CharaCtrl_TURN(m_elma, m_player, 0.4f, true);
	}

	private void Talk_10()
	{
		SetEvenTable(225);
	}

	private void Action_11()
	{
		SB_CharaCtrl_TURN(m_player, 0f, 0.4f, false, true);
	}

	private void Action_11_1()
	{
		SB_CharaCtrl_MOTION(m_player, 60, false);
	}

	private void Action_11_2()
	{
		// Clears the ground set at (11, 26) in SetStartData and plays a map effect at the same
		// spot.
		SB_ClearGround(11, 26);
		SB_SetMapEffect(11f, 26f, 3, -0.5f);
	}

	private void Talk_11()
	{
		SetEvenTable(232);
	}

	private void Action_12()
	{
		SB_CharaCtrl_TURN(m_player, m_elma, 0.4f, true);
	}

	private void Action_12_1()
	{
		SB_CharaCtrl_MOTION(m_player, 63, false);
		m_holditem = SB_CharaCtrl_AttachItem(m_player, 1, 0.5f);
	}

	private void Talk_12()
	{
		SetEvenTable(249);
	}

	private void Action_Select()
	{
		// SetEventAct_SelectAfter is registered only inside this callback, so the closing steps
		// wait for the player's choice.
		SB_StartDialog(delegate(int select)
		{
			m_nSelect = select;
			SetScriptAction(new Action(SetEventAct_SelectAfter));
		}, new string[4]
		{
			string.Empty,
			"DEAR_C101_000_Q_00",
			"DEAR_C101_000_Q_01",
			"DEAR_C101_000_Q_02"
		});
	}

	private void SetEventAct_SelectAfter()
	{
		SetScriptAction(new Action(Talk_20));
		// SetEndEvent runs after SB_FadeOutEv and before FadeIn.
		SetScriptAction(new Action(SB_FadeOutEv));
		SetScriptAction(new Action(SetEndEvent));
		SetScriptAction(new Action(FadeIn));
	}

	private void Talk_20()
	{
		int talkIndex = 0;
		// A value of m_nSelect other than 0, 1 or 2 leaves talkIndex at 0.
		switch (m_nSelect)
		{
		case 0:
			talkIndex = 255;
			break;
		case 1:
			talkIndex = 262;
			break;
		case 2:
			talkIndex = 269;
			break;
		}
		SetEvenTable(talkIndex);
	}

	private void SetEndEvent()
	{
		int affection = 0;
		// Choice 0 adds the high affection value and choices 1 and 2 the low one; any other value
		// adds 0.
		switch (m_nSelect)
		{
		case 0:
			affection = DBaccessor.COMMONDEF.COMMONDEF_AFFECTION_select_high;
			break;
		case 1:
			affection = DBaccessor.COMMONDEF.COMMONDEF_AFFECTION_select_low;
			break;
		case 2:
			affection = DBaccessor.COMMONDEF.COMMONDEF_AFFECTION_select_low;
			break;
		}
		SB_AddHavorable(10, affection);
		// Undoes the attach from Action_12_1 and the load from SetStartData; the event map data is
		// ended last, with the camera reset inside its callback.
		SB_CharaCtrl_DettachItem(m_player, m_holditem);
		m_elma.Release();
		SB_EndEventdMapData(delegate
		{
			SB_ResetEventCamera(false);
		});
	}
}
