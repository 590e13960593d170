/*
 * Plays a scene on map 7 in which m_canon turns and warps out, the player walks up beside m_lucy,
 * and a three-choice dialog decides both the follow-up talk table and the SB_AddHavorable amount.
 * Steps are handed to SetScriptAction in order. The dialog callback stores the answer in m_nSelect
 * and then queues SetEventAct_SelectAfter, so Talk_20 and SetEndEvent each read the chosen index.
 * The ending releases both characters and ends the event map.
 */
using System;
using UnityEngine;

public class C014_002 : Dear_Common
{
	private BlgCharController m_lucy;
	private BlgCharController m_canon;
	/// <summary>
	/// Chosen dialog index, read by both Talk_20 and SetEndEvent once the callback has set it.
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
		this.SB_LoadEventMapData(7, delegate
		{
			this.m_lucy = this.SB_LoadChara(12, true);
			this.SB_SetChara(this.m_lucy, new Vector2(34f, 22f), 270);
			this.m_canon = this.SB_LoadChara(17, true);
			this.SB_SetChara(this.m_canon, new Vector2(35f, 22f), 90);
			this.SB_SetChara(this.m_player, new Vector2(30f, 22f), 270);
			this.SB_SetEventCamera(true, new Vector2(35.5f, 23.5f), true, true, true);
			this.SB_ChangeBgm(12);
		});
	}

	private void SetEventAct()
	{
		this.SetScriptAction(new Action(this.FadeIn));
		this.SetScriptAction(new Action(this.Action_00));
		this.SetScriptAction(new Action(this.Talk_00));
		this.SetScriptAction(new Action(this.Action_10));
		this.SetScriptAction(new Action(this.Action_11));
		this.SetScriptAction(new Action(this.Action_12));
		this.SetScriptAction(new Action(this.Action_13));
		this.SetScriptAction(new Action(this.Talk_10));
		this.SetScriptAction(new Action(this.Action_Select));
	}

	private void Action_00()
	{
	}

	private void Talk_00()
	{
		base.SetEvenTable(729);
	}

	private void Action_10()
	{
		this.SB_CharaCtrl_TURN(this.m_canon, 270f, 0.5f, true, true);
	}

	private void Action_11()
	{
		this.SB_CharaCtrl_WARP_OUT(this.m_canon, true, false);
	}

	private void Action_12()
	{
		// The camera scroll and the walk are issued in the same step. The player goes from (30,
		// 22) to (33, 22), one unit beside m_lucy at (34, 22).
		this.SB_SetCameraScroll(new Vector2(34f, 23.5f), 1f, true, false);
		this.SB_CharaCtrl_WALK(this.m_player, new Vector2(33f, 22f), 3f, true);
	}

	private void Action_13()
	{
		this.SB_CharaCtrl_TURN(this.m_lucy, this.m_player, 0.5f, true);
	}

	private void Talk_10()
	{
		base.SetEvenTable(738);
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
			"DEAR_C014_002_Q_00",
			"DEAR_C014_002_Q_01",
			"DEAR_C014_002_Q_02"
		});
	}

	private void SetEventAct_SelectAfter()
	{
		this.SetScriptAction(new Action(this.Action_20));
		this.SetScriptAction(new Action(this.Talk_20));
		this.SetScriptAction(new Action(this.Action_30));
		this.SetScriptAction(new Action(this.Talk_30));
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
		// Maps the choice to a talk table: 0 gives 751, 1 gives 753 and 2 gives 755; any other
		// index passes 0.
		if (answer != 0)
		{
			if (answer != 1)
			{
				if (answer == 2)
				{
					value = 755;
				}
			}
			else
			{
				value = 753;
			}
		}
		else
		{
			value = 751;
		}
		base.SetEvenTable(value);
	}

	private void Action_30()
	{
		this.SB_CharaCtrl_TURN(this.m_player, 180f, 0.3f, false, true);
	}

	private void Talk_30()
	{
		base.SetEvenTable(757);
	}

	private void SetEndEvent()
	{
		int value = 0;
		int answer = this.m_nSelect;
		// Reads the same index as Talk_20. Choice 0 adds 50 to id 12, the id m_lucy was loaded
		// with, and choices 1 and 2 add 10; anything else adds 0.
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
		this.SB_AddHavorable(12, value);
		this.m_lucy.Release();
		this.m_canon.Release();
		// The callback resets the event camera and does not set the player's position.
		this.SB_EndEventdMapData(delegate
		{
			this.SB_ResetEventCamera(false);
		});
	}
}
