/*
 * Stages a short talk on event map 2. The player's position is saved first, then character 9 and
 * the player are placed side by side and dialogue table 54 plays. On leaving the event map, the
 * player is put back at the saved position and the camera is reset.
 */
using System;
using UnityEngine;

public class CH00_004 : CH00_Common
{
	private Vector2 m_playerPos;

	private BlgCharController m_chara;

	public CH00_004()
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
		// Read before the event map loads, so it holds the position on the map the player came
		// from.
		this.m_playerPos = this.m_player.GetPos();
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
		base.SetEvenTable(54);
	}

	private void SetEndEvent()
	{
		this.m_chara.Release();
		base.SB_EndEventdMapData(() =>{
			this.m_player.SetPos(this.m_playerPos, true);
			base.SB_ResetEventCamera(false);
		});
	}
}
