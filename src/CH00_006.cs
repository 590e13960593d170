/*
 * Plays dialogue table 67 on event map 2 with character 9 and the player side by side. It then
 * releases the character, leaves the event map and resets the camera. Unlike its sibling scenes,
 * it neither saves nor restores the player's position.
 */
using System;
using UnityEngine;

public class CH00_006 : CH00_Common
{
	/// <summary>
	/// Set in the map-load callback and released in SetEndEvent, which is queued after Talk_00.
	/// </summary>
	private BlgCharController m_chara;

	public CH00_006()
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
			this.m_chara = SB_LoadChara(9, true);
			SB_SetChara(this.m_chara, new Vector2(15f, 26f), 90);
			SB_SetChara(this.m_player, new Vector2(14f, 26f), -90);
			base.SB_SetEventCamera(true, new Vector2(15f, 27f), true, true, true);
		});
	}

	private void SetEventAct()
	{
		base.SetScriptAction(new Action(this.FadeIn), false);
		base.SetScriptAction(new Action(this.Action_00), false);
		base.SetScriptAction(new Action(this.Talk_00), false);
		base.SetScriptAction(new Action(this.FadeOut), false);
		base.SetScriptAction(new Action(this.SetEndEvent), false);
		base.SetScriptAction(new Action(this.FadeIn), false);
	}

	private void Action_00()
	{
	}

	private void Talk_00()
	{
		base.SetEvenTable(67);
	}

	private void SetEndEvent()
	{
		this.m_chara.Release();
		// The camera reset waits for the callback, so it applies after the event map is left.
		base.SB_EndEventdMapData(() => 
			base.SB_ResetEventCamera(false));
	}
}
