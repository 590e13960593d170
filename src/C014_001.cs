/*
 * Runs a scripted scene with m_lucy, m_doc and the player as steps handed to SetScriptAction in
 * order: a fade-out, then SetInitialise, which loads map 26 and queues the scene steps. m_doc is
 * loaded hidden and is first shown in Action_10, where it walks and turns between talk tables.
 * Action_Select's dialog callback stores the choice in m_nSelect and only then queues the ending
 * steps, so SetEndEvent reads the chosen index.
 */
using System;
using UnityEngine;

public class C014_001 : Dear_Common
{
	private BlgCharController m_lucy;
	private BlgCharController m_doc;
	/// <summary>
	/// Dialog index written by the Action_Select callback and read by SetEndEvent.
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
		this.SB_LoadEventMapData(26, delegate
		{
			this.m_lucy = this.SB_LoadChara(12, true);
			this.SB_SetChara(this.m_lucy, new Vector2(3f, 5f), 270);
			this.m_doc = this.SB_LoadChara(27, false);
			this.SB_SetChara(this.m_doc, new Vector2(5f, 1f), 180);
			// m_doc stays hidden through Talk_00 and is revealed by Action_10.
			this.SB_SetHide(this.m_doc, true, true);
			this.SB_SetChara(this.m_player, new Vector2(4f, 5f), 90);
			this.SB_SetEventCamera(true, new Vector2(4f, 6f), true, true, true);
			this.SB_ChangeBgm(12);
		});
	}

	private void SetEventAct()
	{
		this.SetScriptAction(new Action(this.FadeIn));
		this.SetScriptAction(new Action(this.Action_00));
		this.SetScriptAction(new Action(this.Talk_00));
		this.SetScriptAction(new Action(this.Action_10));
		this.SetScriptAction(new Action(this.Action_10_1));
		this.SetScriptAction(new Action(this.Talk_10));
		this.SetScriptAction(new Action(this.Action_11));
		this.SetScriptAction(new Action(this.Action_11_1));
		this.SetScriptAction(new Action(this.Talk_11));
		this.SetScriptAction(new Action(this.Action_Select));
	}

	private void Action_00()
	{
	}

	private void Talk_00()
	{
		base.SetEvenTable(689);
	}

	private void Action_10()
	{
		this.SB_PlaySe(59);
		this.SB_SetHide(this.m_doc, false, false);
		this.SB_CharaCtrl_WALK(this.m_doc, new Vector2(5f, 4f), 2f, true);
	}

	private void Action_10_1()
	{
		this.SB_CharaCtrl_TURN(this.m_doc, this.m_lucy, 0.5f, true);
	}

	private void Talk_10()
	{
		base.SetEvenTable(705);
	}

	private void Action_11()
	{
		this.SB_CharaCtrl_WALK(this.m_doc, new Vector2(7.5f, 6f), 2f, true);
	}

	private void Action_11_1()
	{
		this.SB_CharaCtrl_TURN(this.m_doc, 180f, 0.4f, false, true);
	}

	private void Talk_11()
	{
		base.SetEvenTable(707);
	}

	private void Action_Select()
	{
		// The ending steps are queued inside this callback, so nothing after the choice runs until
		// the dialog reports a selection.
		this.SB_StartDialog(delegate(int select)
		{
			this.m_nSelect = select;
			this.SetScriptAction(new Action(this.SetEventAct_SelectAfter));
		}, new string[]
		{
			string.Empty,
			"DEAR_C014_001_Q_00",
			"DEAR_C014_001_Q_01",
			"DEAR_C014_001_Q_02"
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
		base.SetEvenTable(720);
	}

	private void SetEndEvent()
	{
		int value = 0;
		int answer = this.m_nSelect;
		// Choice 0 adds 50, and choices 1 and 2 add 10; any other index leaves 0. For example,
		// select 2 gives SB_AddHavorable(12, 10), where 12 is the id m_lucy was loaded with.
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
		// Both characters are released before the event map ends; the callback then places the
		// player at (5, 1) facing 180.
		this.m_lucy.Release();
		this.m_doc.Release();
		this.SB_EndEventdMapData(delegate
		{
			this.SB_SetChara(this.m_player, new Vector2(5f, 1f), 180);
			this.SB_ResetEventCamera(false);
		});
	}
}
