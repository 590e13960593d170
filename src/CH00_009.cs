/*
 * Loads event map 2 with only the camera set at (15.5, 27), plays dialogue table 94, then fades
 * out and leaves the event map, resetting the camera in the callback. No characters are placed,
 * and the player's position is not saved.
 */
using System;
using UnityEngine;

public class CH00_009 : CH00_Common
{
	public CH00_009()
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
		base.SB_LoadEventMapData(2, delegate
		{
			base.SB_SetEventCamera(true, new Vector2(15.5f, 27f), true, true, true);
		});
	}

	private void SetEventAct()
	{
		base.SetScriptAction(new Action(this.FadeIn), false);
		base.SetScriptAction(new Action(this.Talk_00), false);
		base.SetScriptAction(new Action(this.Action_10), false);
		base.SetScriptAction(new Action(this.SB_FadeOutEv), false);
		base.SetScriptAction(new Action(this.SetEndEvent), false);
		base.SetScriptAction(new Action(this.FadeIn), false);
	}

	private void Talk_00()
	{
		base.SetEvenTable(94);
	}

	private void Action_10()
	{
	}

	private void SetEndEvent()
	{
		// The FadeIn queued after SetEndEvent reveals the map once the camera has been reset.
		base.SB_EndEventdMapData(() => 
			base.SB_ResetEventCamera(false));
	}
}
