/*
 * Shows character 29 appearing on event map 13. It is loaded at (9, 11) and hidden, a map effect
 * plays at that spot, and after a pause it is shown before Talk_00. The player then runs back to
 * (9, 2) for Talk_10. The end sets flag 1891, which CH06_011 clears, and returns the player to
 * (24, 53) on map 3.
 */
using System;
using UnityEngine;

public class CH06_009 : CH06_Common
{
	private BlgCharController m_goddess;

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
		base.SB_LoadEventMapData(13, delegate
		{
			this.m_goddess = base.SB_LoadChara(29, true);
			base.SB_SetChara(this.m_goddess, new Vector2(9f, 11f), 0);
			// The character is hidden at load, so it only becomes visible in Action_01, after the
			// effect at its position.
			base.SB_SetHide(this.m_goddess, true, true);
			base.SB_SetChara(this.m_player, new Vector2(9f, 7f), 180);
			base.SB_CharaCtrl_WALK(this.m_player, new Vector2(9f, 9f), 2f, false);
			base.SB_SetEventCamera(true, new Vector2(9f, 11f), true, true, true);
		});
	}

	private void SetEventAct()
	{
		SetScriptAction(new Action(this.FadeIn));
		SetScriptAction(new Action(this.Action_00));
		SetScriptAction(new Action(this.WaitTime_01));
		SetScriptAction(new Action(this.Action_01));
		SetScriptAction(new Action(this.WaitTime_02));
		SetScriptAction(new Action(this.Talk_00));
		SetScriptAction(new Action(this.Action_10));
		SetScriptAction(new Action(this.WaitTime_01));
		SetScriptAction(new Action(this.Talk_10));
		SetScriptAction(new Action(this.SB_FadeOutEv));
		SetScriptAction(new Action(this.SetEndEvent));
		SetScriptAction(new Action(this.FadeIn));
	}

	private void Action_00()
	{
		// The effect is placed at (9, 11), where the hidden character stands.
		base.SB_SetMapEffect(9f, 11f, 20, -0.5f);
	}

	private void Action_01()
	{
		base.SB_SetHide(this.m_goddess, false, false);
	}

	private void Talk_00()
	{
		this.SetEvenTable(1632);
	}

	private void Action_10()
	{
		base.SB_CharaCtrl_RUN(this.m_player, new Vector2(9f, 2f), 6f, false);
	}

	private void Talk_10()
	{
		this.SetEvenTable(1652);
	}

	private void SetEndEvent()
	{
		this.m_goddess.Release();
		EventManager.GetInstance().SetFlag(1891);
		base.SB_EndEventdMapData(3, delegate
		{
			base.SB_SetChara(this.m_player, new Vector2(24f, 53f), 0);
			base.SB_ResetEventCamera(false);
		});
	}
}
