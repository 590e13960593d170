/*
 * Uses the same setup as the other map-2 talks with character 9, saving the player's position
 * first. After dialogue table 59, the character turns to 270 and the camera scrolls to (25.5, 27)
 * over 2 seconds before table 64. SetEndEvent releases the character and, once the event map is
 * left, restores the saved position and resets the camera.
 */
using System;
using UnityEngine;

public class CH00_005 : CH00_Common
{
	private Vector2 m_playerPos;

	private BlgCharController m_chara;

	public CH00_005()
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
		base.SetScriptAction(new Action(this.Talk_00), false);
		base.SetScriptAction(new Action(this.Action_10), false);
		base.SetScriptAction(new Action(this.Action_11), false);
		base.SetScriptAction(new Action(this.WaitTime_005), false);
		base.SetScriptAction(new Action(this.Talk_10), false);
		base.SetScriptAction(new Action(this.FadeOut), false);
		base.SetScriptAction(new Action(this.SetEndEvent), false);
		base.SetScriptAction(new Action(this.FadeIn), false);
	}

	private void Talk_00()
	{
		base.SetEvenTable(59);
	}

	private void Action_10()
	{
		// Angle 270 is a fixed facing, unlike the turns elsewhere that take a target character.
		SB_CharaCtrl_TURN(this.m_chara, 270f, 0.4f, true, true);
	}

	private void Action_11()
	{
		SB_SetCameraScroll(new Vector2(25.5f, 27f), 2f, true, true);
	}

	private void Talk_10()
	{
		base.SetEvenTable(64);
	}

	private void SetEndEvent()
	{
		this.m_chara.Release();
		base.SB_EndEventdMapData(new Action(() =>{
			// Runs inside the end callback and uses the position read in SetStartData.
			this.m_player.SetPos(this.m_playerPos, true);
			base.SB_ResetEventCamera(false);
		}));
	}
}
