/*
 * Puts the player into a sleep motion, waits briefly, plays dialogue table 84 and fades out.
 * EndEventProcess then leaves the player in the sleeping state. No map is loaded, so everything
 * happens on the current map.
 */
using System;
using UnityEngine;

public class CH00_007_2 : CH00_Common
{
	public CH00_007_2()
	{
	}

	protected override void _Start()
	{
		base.SetScriptAction(new Action(this.Action_00), false);
		base.SetScriptAction(new Action(this.WaitTime_001), false);
		base.SetScriptAction(new Action(this.SetInitialise), false);
	}

	private void Action_00()
	{
		SB_CharaCtrl_SLEEP(this.m_player, 0x31, 2, true, true, 0);
	}

	private void SetInitialise()
	{
		base.SetScriptAction(new Action(this.SetEventAct), false);
	}

	private void SetEventAct()
	{
		base.SetScriptAction(new Action(this.Talk_00), false);
		base.SetScriptAction(new Action(this.SB_FadeOutEv), false);
	}

	private void Talk_00()
	{
		base.SetEvenTable(84);
	}

	public override void EndEventProcess()
	{
		this.SB_PlayerSetSleeping();
	}
}
