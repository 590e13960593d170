/*
 * Runs a scripted scene as a chain of steps registered with SetScriptAction: setup loads the map,
 * places both characters and changes the music, then fishing, turn, wait and talk steps lead to a
 * two-way choice. The dialog callback stores the choice in m_nSelect and registers the closing
 * steps, which read it to pick the reply and the affection amount.
 */
using System;
using UnityEngine;

public class C101_001 : Dear_Common
{
	private BlgCharController m_elma;

	private int m_nSelect;

	protected override void _Start()
	{
		SetScriptAction(new Action(SB_FadeOutMapChange));
		SetScriptAction(new Action(SetInitialise));
	}

	private void SetInitialise()
	{
		SetScriptAction(new Action(SetStartData));
		SetScriptAction(new Action(SetEventAct));
	}

	private void SetStartData()
	{
		// Characters, camera and music are set inside this callback, so they take effect only
		// after the map data has loaded.
		SB_LoadEventMapData(5, delegate
		{
			m_elma = SB_LoadChara(10, true);
			SB_SetChara(m_elma, new Vector2(28f, 7f), 0);
			SB_CharaCtrl_MOTION(m_elma, 40, false);
			SB_SetChara(m_player, new Vector2(30f, 7f), 90);
			SB_SetEventCamera(true, new Vector2(29f, 7f), true, true, true);
			SB_ChangeBgm(12);
		});
	}

	private void SetEventAct()
	{
		SetScriptAction(new Action(FadeIn));
		SetScriptAction(new Action(Action_00));
		SetScriptAction(new Action(Talk_00));
		SetScriptAction(new Action(Action_10));
		SetScriptAction(new Action(Action_10_1));
		SetScriptAction(new Action(WaitTime_01));
		SetScriptAction(new Action(Action_10_2));
		SetScriptAction(new Action(WaitTime_02));
		SetScriptAction(new Action(Action_10_3));
		SetScriptAction(new Action(Talk_10));
		SetScriptAction(new Action(Action_11));
		SetScriptAction(new Action(WaitTime_01));
		SetScriptAction(new Action(Action_11_1));
		SetScriptAction(new Action(WaitTime_02));
		SetScriptAction(new Action(Action_11_2));
		SetScriptAction(new Action(Talk_11));
		SetScriptAction(new Action(Action_12));
		SetScriptAction(new Action(Talk_12));
		SetScriptAction(new Action(Action_Select));
	}

	private void Action_00()
	{
	}

	private void Talk_00()
	{
		SetEvenTable(276);
	}

	private void Action_10()
	{
		SB_CharaCtrl_STAY(m_elma, false);
		SB_CharaCtrl_TURN(m_player, 0f, 0.4f, false, true);
	}

	/// <summary>
	/// The fishing values 39, 41 and 42 run in this order with waits between; Action_11 to
	/// Action_11_2 repeat the same order after Talk_10.
	/// </summary>
	private void Action_10_1()
	{
		SB_CharaCtrl_STAY(m_elma, false);
		SB_CharaCtrl_FISHING(m_player, 39);
	}

	private void Action_10_2()
	{
		SB_CharaCtrl_FISHING(m_player, 41);
	}

	private void Action_10_3()
	{
		SB_CharaCtrl_FISHING(m_player, 42);
	}

	private void Talk_10()
	{
		SetEvenTable(289);
	}

	private void Action_11()
	{
		SB_CharaCtrl_FISHING(m_player, 39);
	}

	private void Action_11_1()
	{
		SB_CharaCtrl_FISHING(m_player, 41);
	}

	private void Action_11_2()
	{
		SB_CharaCtrl_FISHING(m_player, 42);
	}

	private void Talk_11()
	{
		SetEvenTable(291);
	}

	private void Action_12()
	{
		// Puts the player into the stay control, then turns the player to face m_elma before
		// Talk_12.
		SB_CharaCtrl_STAY(m_player, false);
		SB_CharaCtrl_TURN(m_player, m_elma, 0.4f, true);
	}

	private void Talk_12()
	{
		SetEvenTable(293);
	}

	private void Action_Select()
	{
		// Closing steps are registered only inside this callback, so nothing after the choice runs
		// until the player picks.
		SB_StartDialog(delegate(int select)
		{
			m_nSelect = select;
			SetScriptAction(new Action(SetEventAct_SelectAfter));
		}, new string[3]
		{
			string.Empty,
			"DEAR_C101_001_Q_00",
			"DEAR_C101_001_Q_01"
		});
	}

	private void SetEventAct_SelectAfter()
	{
		SetScriptAction(new Action(Action_20));
		SetScriptAction(new Action(Talk_20));
		SetScriptAction(new Action(SB_FadeOutEv));
		SetScriptAction(new Action(SetEndEvent));
		SetScriptAction(new Action(FadeIn));
	}

	private void Action_20()
	{
	}

	private void Talk_20()
	{
		int talkIndex = 0;
		// For any m_nSelect other than 0 or 1, talkIndex stays 0.
		switch (m_nSelect)
		{
		case 0:
			talkIndex = 303;
			break;
		case 1:
			talkIndex = 305;
			break;
		}
		SetEvenTable(talkIndex);
	}

	private void SetEndEvent()
	{
		int point = 0;
		// Choice 0 adds the high affection value and choice 1 the low one; other values add 0.
		switch (m_nSelect)
		{
		case 0:
			point = DBaccessor.COMMONDEF.COMMONDEF_AFFECTION_select_high;
			break;
		case 1:
			point = DBaccessor.COMMONDEF.COMMONDEF_AFFECTION_select_low;
			break;
		}
		SB_AddHavorable(10, point);
		// The character loaded in SetStartData is released before the event map data is ended and
		// the camera reset in its callback.
		m_elma.Release();
		SB_EndEventdMapData(delegate
		{
			SB_ResetEventCamera(false);
		});
	}
}
