/*
 * Plays a short meeting with character 28 on event map 14. The player starts running from (9, 2)
 * toward (9, 6) inside the load callback, the talk plays, and the player runs back to (9, 2)
 * before the scene returns to map 6. The end clears flag 1889, which CH06_005 sets on its non-18
 * ending.
 */
using System;
using UnityEngine;

public class CH06_007 : CH06_Common
{
	private BlgCharController m_god;

	protected override void _Start()
	{
		SetScriptAction(new Action(this.FadeOut));
		SetScriptAction(new Action(this.SetInitialise));
	}

	private void SetInitialise()
	{
		SetScriptAction(new Action(this.SetStartData));
		SetScriptAction(new Action(this.SetEventAct));
	}

	private void SetStartData()
	{
		base.SB_LoadEventMapData(14, delegate
		{
			this.m_god = base.SB_LoadChara(28, true);
			base.SB_SetEmotion(this.m_god, 8, true);
			base.SB_SetChara(this.m_god, new Vector2(9f, 8f), 0);
			base.SB_SetChara(this.m_player, new Vector2(9f, 2f), 180);
			base.SB_SetEventCamera(true, new Vector2(9f, 7.5f), true, true, true);
			// The run starts during map loading, so the approach is already under way when FadeIn
			// and WaitTime_01 run.
			base.SB_CharaCtrl_RUN(this.m_player, new Vector2(9f, 6f), 5f, false);
		});
	}

	private void SetEventAct()
	{
		SetScriptAction(new Action(this.FadeIn));
		SetScriptAction(new Action(this.WaitTime_01));
		SetScriptAction(new Action(this.Action_00));
		SetScriptAction(new Action(this.Talk_00));
		SetScriptAction(new Action(this.Action_10));
		SetScriptAction(new Action(this.SB_FadeOutEvLoadMap));
		SetScriptAction(new Action(this.SetEndEvent));
		SetScriptAction(new Action(this.FadeIn));
	}

	private void Action_00()
	{
		base.SB_CharaCtrl_STAY(this.m_god, true);
	}

	private void Talk_00()
	{
		this.SetEvenTable(1568);
	}

	private void Action_10()
	{
		base.SB_SetEmotion(this.m_god, 8, true);
		base.SB_CharaCtrl_RUN(this.m_player, new Vector2(9f, 2f), 6f, false);
	}

	private void SetEndEvent()
	{
		this.m_god.Release();
		EventManager.GetInstance().ResetFlag(1889);
		base.SB_EndEventdMapData(6, delegate
		{
			base.SB_SetChara(this.m_player, new Vector2(21.5f, 26f), 0);
			base.SB_ResetEventCamera(false);
		});
	}
}
