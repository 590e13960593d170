/*
 * Plays a two-part scene with m_ana that opens with FadeOut and uses a single map-3 load for both
 * parts. MapJump_10 loads no map. It only moves m_ana and the player to new coordinates, resets
 * the event camera and plays BGM 18, so the m_ana from SetStartData remains the one released at
 * the end. A two-choice dialog sets m_nSelect, which Talk_20 and SetEndEvent map to a talk table
 * and an SB_AddHavorable amount.
 */
using System;
using UnityEngine;

public class C100_002 : Dear_Common
{
	private BlgCharController m_ana;
	private int m_nSelect;

	protected override void _Start()
	{
		this.SetScriptAction(new Action(this.FadeOut));
		this.SetScriptAction(new Action(this.SetInitialise));
	}

	private void SetInitialise()
	{
		this.SetScriptAction(new Action(this.SetStartData));
		this.SetScriptAction(new Action(this.SetEventAct));
	}

	private void SetStartData()
	{
		this.SB_LoadEventMapData(3, delegate
		{
			this.m_ana = this.SB_LoadChara(9, true);
			this.SB_SetChara(this.m_ana, new Vector2(39f, 15.5f), 0);
			this.SB_SetChara(this.m_player, new Vector2(39f, 12f), 180);
			this.SB_SetEventCamera(true, new Vector2(39f, 15.5f), true, true, true);
			// The player is set at (39, 12) and walks to (39, 13) during setup, before the queued
			// FadeIn.
			this.SB_CharaCtrl_WALK(this.m_player, new Vector2(39f, 13f), 3f, false);
		});
	}

	private void SetEventAct()
	{
		this.SetScriptAction(new Action(this.FadeIn));
		this.SetScriptAction(new Action(this.WaitTime_01));
		this.SetScriptAction(new Action(this.Talk_00));
		// The fade-out is queued before MapJump_10, so the repositioning runs between a fade-out
		// and the following FadeIn.
		this.SetScriptAction(new Action(this.SB_FadeOutMapChange));
		this.SetScriptAction(new Action(this.MapJump_10));
		this.SetScriptAction(new Action(this.FadeIn));
		this.SetScriptAction(new Action(this.Talk_10));
		this.SetScriptAction(new Action(this.Action_Select));
	}

	private void Action_00()
	{
	}

	private void Talk_00()
	{
		base.SetEvenTable(108);
	}

	private void MapJump_10()
	{
		this.SB_SetChara(this.m_ana, new Vector2(26f, 76f), 180);
		this.SB_SetChara(this.m_player, new Vector2(27f, 76f), 180);
		this.SB_SetEventCamera(true, new Vector2(27f, 79f), true, true, true);
		this.SB_PlayBgm(18, 0f);
	}

	private void Talk_10()
	{
		base.SetEvenTable(126);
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
			"DEAR_C100_002_Q_00",
			"DEAR_C100_002_Q_01"
		});
	}

	private void SetEventAct_SelectAfter()
	{
		this.SetScriptAction(new Action(this.Talk_20));
		this.SetScriptAction(new Action(this.WaitTime_01));
		this.SetScriptAction(new Action(this.Action_30));
		this.SetScriptAction(new Action(this.Talk_30));
		this.SetScriptAction(new Action(this.SB_FadeOutEv));
		this.SetScriptAction(new Action(this.SetEndEvent));
		this.SetScriptAction(new Action(this.FadeIn));
	}

	private void Talk_20()
	{
		int value = 0;
		int answer = this.m_nSelect;
		// There are only two choices here: 0 plays 153 and 1 plays 158; any other index passes 0.
		if (answer != 0)
		{
			if (answer == 1)
			{
				value = 158;
			}
		}
		else
		{
			value = 153;
		}
		base.SetEvenTable(value);
	}

	private void Action_30()
	{
		this.SB_CharaCtrl_TURN(this.m_ana, this.m_player, 0.5f, true);
	}

	private void Talk_30()
	{
		base.SetEvenTable(167);
	}

	private void SetEndEvent()
	{
		int value = 0;
		int answer = this.m_nSelect;
		// Choice 0 adds 50 to id 9 and choice 1 adds 10; any other index adds 0.
		if (answer != 0)
		{
			if (answer == 1)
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
		// The player is placed at (27, 3) and the camera reset once the event map ends.
		this.SB_EndEventdMapData(delegate
		{
			this.SB_SetChara(this.m_player, new Vector2(27f, 3f), 180);
			this.SB_ResetEventCamera(false);
		});
	}
}
