/*
 * Plays a scene on map 6 between the player and m_ana. The player reacts, walks up and turns to
 * her; she reacts and turns back, and two talk tables follow. A three-choice dialog sets m_nSelect
 * from its callback and queues the ending, where Talk_20 picks a talk table and SetEndEvent picks
 * an SB_AddHavorable amount from that same index. Both ending steps are queued only by the
 * callback, so they always run after the index is written.
 */
using System;
using UnityEngine;

public class C100_000 : Dear_Common
{
	private BlgCharController m_ana;
	/// <summary>
	/// Dialog index written by the Action_Select callback and read by Talk_20 and SetEndEvent.
	/// </summary>
	private int m_nSelect;

	protected override void _Start()
	{
		this.SetScriptAction(new Action(this.SB_FadeOutMapChange));
		this.SetScriptAction(new Action(this.SetInitialise));
	}

	private void SetInitialise()
	{
		this.SetScriptAction(new Action(this.SetStartData));
		this.SetScriptAction(new Action(this.SetEventAct));
	}

	private void SetStartData()
	{
		this.SB_LoadEventMapData(6, delegate
		{
			this.m_ana = this.SB_LoadChara(9, true);
			this.SB_SetChara(this.m_ana, new Vector2(37f, 23f), 90);
			this.SB_SetChara(this.m_player, new Vector2(39f, 20f), 180);
			this.SB_SetEventCamera(true, new Vector2(38f, 22f), true, true, true);
			this.SB_ChangeBgm(3);
		});
	}

	private void SetEventAct()
	{
		this.SetScriptAction(new Action(this.FadeIn));
		this.SetScriptAction(new Action(this.Action_00));
		this.SetScriptAction(new Action(this.WaitTime_01));
		this.SetScriptAction(new Action(this.Action_01));
		this.SetScriptAction(new Action(this.Action_02));
		this.SetScriptAction(new Action(this.Action_03));
		this.SetScriptAction(new Action(this.WaitTime_005));
		this.SetScriptAction(new Action(this.Action_04));
		this.SetScriptAction(new Action(this.Action_05));
		this.SetScriptAction(new Action(this.Action_06));
		this.SetScriptAction(new Action(this.Talk_00));
		this.SetScriptAction(new Action(this.Action_10));
		this.SetScriptAction(new Action(this.Action_11));
		this.SetScriptAction(new Action(this.Talk_10));
		this.SetScriptAction(new Action(this.Action_Select));
	}

	private void Action_00()
	{
		this.SB_SetEmotion(this.m_player, 2, true);
	}

	private void Action_01()
	{
		// The camera scroll and the walk start in the same step. The player moves from (39, 20) to
		// (39, 23), a change of 3 along y only.
		this.SB_SetCameraScroll(new Vector2(38f, 24.2f), 1.2f, true, false);
		this.SB_CharaCtrl_WALK(this.m_player, new Vector2(39f, 23f), 3f, true);
	}

	private void Action_02()
	{
		this.SB_CharaCtrl_TURN(this.m_player, this.m_ana, 0.4f, true);
	}

	private void Action_03()
	{
		this.SB_CharaCtrl_MOTION(this.m_player, 75, false);
	}

	private void Action_04()
	{
		this.SB_SetEmotion(this.m_ana, 2, true);
		// SB_WaitTimeEx(0.2f) adds a pause inside this step, between the emotion and the turn in
		// Action_05.
		this.SB_WaitTimeEx(0.2f);
	}

	private void Action_05()
	{
		this.SB_CharaCtrl_TURN(this.m_ana, this.m_player, 0.3f, true);
	}

	private void Action_06()
	{
		this.SB_CharaCtrl_STAY(this.m_player, true);
	}

	private void Talk_00()
	{
		base.SetEvenTable(1);
	}

	private void Action_10()
	{
	}

	private void Action_11()
	{
		this.SB_CharaCtrl_MOTION(this.m_ana, 63, true);
	}

	private void Talk_10()
	{
		base.SetEvenTable(14);
	}

	private void Action_Select()
	{
		this.SB_StartDialog(delegate(int select)
		{
			this.m_nSelect = select;
			this.SetScriptAction(new Action(this.SetEventAct_SelectAfter));
		}, new string[]
		{
			string.Empty,
			"DEAR_C100_000_Q_00",
			"DEAR_C100_000_Q_01",
			"DEAR_C100_000_Q_02"
		});
	}

	private void SetEventAct_SelectAfter()
	{
		this.SetScriptAction(new Action(this.Action_20));
		this.SetScriptAction(new Action(this.Talk_20));
		this.SetScriptAction(new Action(this.SB_FadeOutEv));
		this.SetScriptAction(new Action(this.SetEndEvent));
		this.SetScriptAction(new Action(this.FadeIn));
	}

	private void Action_20()
	{
	}

	private void Talk_20()
	{
		int value = 0;
		int answer = this.m_nSelect;
		// Choice 0 plays table 21, 1 plays 30 and 2 plays 39; any other index passes 0.
		if (answer != 0)
		{
			if (answer != 1)
			{
				if (answer == 2)
				{
					value = 39;
				}
			}
			else
			{
				value = 30;
			}
		}
		else
		{
			value = 21;
		}
		base.SetEvenTable(value);
	}

	private void SetEndEvent()
	{
		int value = 0;
		int answer = this.m_nSelect;
		// Choice 0 adds 50 to id 9, the id m_ana was loaded with, and choices 1 and 2 add 10. For
		// example, select 1 yields SB_AddHavorable(9, 10).
		if (answer != 0)
		{
			if (answer != 1)
			{
				if (answer == 2)
				{
					value = 10;
				}
			}
			else
			{
				value = 10;
			}
		}
		else
		{
			value = 50;
		}
		this.SB_AddHavorable(9, value);
		this.m_ana.Release();
		this.SB_EndEventdMapData(delegate
		{
			this.SB_ResetEventCamera(false);
		});
	}
}
