/*
 * Plays a longer scene on map 16 where the player runs to m_ana, and then m_beth and m_sara in
 * turn each enter, talk and leave. Both are loaded hidden and are shown only in their entrance
 * steps. Each is hidden again after walking back to (5, 0), and m_sara also performs
 * SB_PresentAction_byPresent toward m_ana. A three-choice dialog at the end stores its index in
 * m_nSelect and queues the closing steps. Those steps choose a talk table and an SB_AddHavorable
 * amount from that index and release all three characters.
 */
using System;
using UnityEngine;

public class C100_001 : Dear_Common
{
	private BlgCharController m_ana;
	private BlgCharController m_beth;
	private BlgCharController m_sara;
	/// <summary>
	/// Dialog index, read by Talk_20 and SetEndEvent after the callback sets it.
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
		this.SB_LoadEventMapData(16, delegate
		{
			this.m_ana = this.SB_LoadChara(9, true);
			// m_ana is placed by event position 23 rather than by a coordinate. The effect set on
			// the next line stays on her until Action_10 calls SB_ResetCharaEffect.
			this.SB_SetCharaEventPos(this.m_ana, 23, 0f, 0f, -1, true);
			this.SB_SetCharaEffectEx(this.m_ana, 32, true, true);
			this.m_beth = this.SB_LoadChara(23, false);
			this.SB_SetHide(this.m_beth, true, true);
			this.m_sara = this.SB_LoadChara(22, false);
			this.SB_SetHide(this.m_sara, true, true);
			this.SB_SetChara(this.m_player, new Vector2(5f, 1f), 180);
			this.SB_SetEventCamera(true, new Vector2(5f, 4f), true, true, true);
			this.SB_ChangeBgm(15);
		});
	}

	private void SetEventAct()
	{
		this.SetScriptAction(new Action(this.FadeIn));
		this.SetScriptAction(new Action(this.WaitTime_005));
		this.SetScriptAction(new Action(this.Action_00));
		this.SetScriptAction(new Action(this.WaitTime_01));
		this.SetScriptAction(new Action(this.Action_01));
		this.SetScriptAction(new Action(this.Action_02));
		this.SetScriptAction(new Action(this.Action_03));
		this.SetScriptAction(new Action(this.Talk_00));
		this.SetScriptAction(new Action(this.Action_10));
		this.SetScriptAction(new Action(this.Talk_10));
		this.SetScriptAction(new Action(this.Action_11));
		this.SetScriptAction(new Action(this.Action_11_1));
		this.SetScriptAction(new Action(this.Action_11_2));
		this.SetScriptAction(new Action(this.Talk_11));
		this.SetScriptAction(new Action(this.Action_12_0));
		this.SetScriptAction(new Action(this.Action_12_1));
		this.SetScriptAction(new Action(this.Action_12_2));
		this.SetScriptAction(new Action(this.WaitTime_01));
		this.SetScriptAction(new Action(this.Talk_12));
		this.SetScriptAction(new Action(this.Action_13));
		this.SetScriptAction(new Action(this.Action_13_1));
		this.SetScriptAction(new Action(this.Action_13_2));
		this.SetScriptAction(new Action(this.Talk_13));
		this.SetScriptAction(new Action(this.Action_14));
		this.SetScriptAction(new Action(this.Talk_14));
		this.SetScriptAction(new Action(this.Action_15_0));
		this.SetScriptAction(new Action(this.Action_15_1));
		this.SetScriptAction(new Action(this.Action_15_2));
		this.SetScriptAction(new Action(this.WaitTime_01));
		this.SetScriptAction(new Action(this.Talk_15));
		this.SetScriptAction(new Action(this.Action_Select));
	}

	private void Action_00()
	{
		this.SB_SetEmotion(this.m_player, 2, true);
	}

	private void Action_01()
	{
		// The player runs from (5, 1) to (5, 4), then in Action_02 to (2.5, 4), and Action_03
		// turns it to 0.
		this.SB_CharaCtrl_RUN(this.m_player, new Vector2(5f, 4f), 6f, true);
	}

	private void Action_02()
	{
		this.SB_CharaCtrl_RUN(this.m_player, new Vector2(2.5f, 4f), 6f, true);
	}

	private void Action_03()
	{
		this.SB_CharaCtrl_TURN(this.m_player, 0f, 0.3f, false, true);
	}

	private void Talk_00()
	{
		base.SetEvenTable(48);
	}

	private void Action_10()
	{
		this.SB_ResetCharaEffect(this.m_ana);
		this.SB_WaitTimeEx(0.2f);
	}

	private void Talk_10()
	{
		base.SetEvenTable(50);
	}

	private void Action_11()
	{
		this.SB_PlaySe(59);
		// m_beth is positioned before being unhidden, so she appears at (5, 0), the spot both
		// visitors later walk in from and back to.
		this.SB_SetChara(this.m_beth, new Vector2(5f, 0f), 180);
		this.SB_SetHide(this.m_beth, false, false);
	}

	private void Action_11_1()
	{
		this.SB_CharaCtrl_WALK(this.m_beth, new Vector2(5f, 2f), 2f, true);
	}

	private void Action_11_2()
	{
		this.SB_CharaCtrl_TURN(this.m_beth, this.m_ana, 0.5f, true);
	}

	private void Talk_11()
	{
		base.SetEvenTable(54);
	}

	private void Action_12_0()
	{
		this.SB_CharaCtrl_TURN(this.m_beth, 0f, 0.3f, true, true);
	}

	private void Action_12_1()
	{
		this.SB_CharaCtrl_WALK(this.m_beth, new Vector2(5f, 0f), 2f, true);
	}

	private void Action_12_2()
	{
		this.SB_PlaySe(59);
		// m_beth is hidden again once she is back at (5, 0).
		this.SB_SetHide(this.m_beth, true, true);
	}

	private void Talk_12()
	{
		base.SetEvenTable(64);
	}

	private void Action_13()
	{
		this.SB_PlaySe(59);
		// m_beth, still hidden since Action_12_2, is moved to (6, 0), leaving (5, 0) to m_sara,
		// who then uses the same entrance path.
		this.SB_SetChara(this.m_beth, new Vector2(6f, 0f), 180);
		this.SB_SetChara(this.m_sara, new Vector2(5f, 0f), 180);
		this.SB_SetHide(this.m_sara, false, false);
	}

	private void Action_13_1()
	{
		this.SB_CharaCtrl_WALK(this.m_sara, new Vector2(5f, 2f), 2f, true);
	}

	private void Action_13_2()
	{
		this.SB_CharaCtrl_TURN(this.m_sara, this.m_ana, 0.5f, true);
	}

	private void Talk_13()
	{
		base.SetEvenTable(67);
	}

	private void Action_14()
	{
		this.SB_PresentAction_byPresent(this.m_sara, this.m_ana, 195, 24, false);
	}

	private void Talk_14()
	{
		base.SetEvenTable(74);
	}

	private void Action_15_0()
	{
		this.SB_CharaCtrl_TURN(this.m_sara, 0f, 0.3f, true, true);
	}

	private void Action_15_1()
	{
		this.SB_CharaCtrl_WALK(this.m_sara, new Vector2(5f, 0f), 2f, true);
	}

	private void Action_15_2()
	{
		this.SB_PlaySe(59);
		// m_sara leaves the same way m_beth did: she turns to 0, walks to (5, 0), SE 59 plays, and
		// she is hidden.
		this.SB_SetHide(this.m_sara, true, true);
	}

	private void Talk_15()
	{
		base.SetEvenTable(80);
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
			"DEAR_C100_001_Q_00",
			"DEAR_C100_001_Q_01",
			"DEAR_C100_001_Q_02"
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
		// Choice 0 plays table 84, 1 plays 92 and 2 plays 100; other indexes pass 0.
		if (answer != 0)
		{
			if (answer != 1)
			{
				if (answer == 2)
				{
					value = 100;
				}
			}
			else
			{
				value = 92;
			}
		}
		else
		{
			value = 84;
		}
		base.SetEvenTable(value);
	}

	private void SetEndEvent()
	{
		int value = 0;
		int answer = this.m_nSelect;
		// Same index as Talk_20: 0 adds 50 to id 9, m_ana's load id, 1 and 2 add 10, and anything
		// else adds 0.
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
		// All three characters are released, including the hidden m_beth and m_sara, before the
		// event map ends and the player is set back to (5, 1), where it started.
		this.m_ana.Release();
		this.m_beth.Release();
		this.m_sara.Release();
		this.SB_EndEventdMapData(delegate
		{
			this.SB_SetChara(this.m_player, new Vector2(5f, 1f), 180);
			this.SB_ResetEventCamera(false);
		});
	}
}
