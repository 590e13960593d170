/*
 * Leaves the event map through SB_EndEventdMapData with map id 8 and places the player at (6, 4)
 * facing 180 in its callback. It then fades in and plays dialogue table 80.
 */
using System;
using UnityEngine;

public class CH00_007_1 : CH00_Common
{
	public CH00_007_1()
	{
	}

	protected override void _Start()
	{
		base.SetScriptAction(new Action(this.FadeOut), false);
		base.SetScriptAction(new Action(this.SetInitialise), false);
	}

	private void SetInitialise()
	{
		base.SetScriptAction(new Action(this.SetStartData), false);
		base.SetScriptAction(new Action(this.SetEventAct), false);
	}

	private void SetStartData()
	{
		base.SB_EndEventdMapData(8, delegate
		{
			SB_SetChara(this.m_player, new Vector2(6f, 4f), 180);
		});
	}

	private void SetEventAct()
	{
		base.SetScriptAction(new Action(this.FadeIn), false);
		base.SetScriptAction(new Action(this.Talk_00), false);
	}

	private void Talk_00()
	{
		base.SetEvenTable(80);
	}
}
