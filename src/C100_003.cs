/*
 * Plays a fixed two-part scene with m_ana on map 3 with no dialog choice. The sequence is Talk_00,
 * a fade-out, then MapJump_10, which repositions both characters and the camera without loading a
 * new map, then Talk_10. SetEndEvent adds a fixed 50 through SB_AddHavorable for id 9, releases
 * m_ana and places the player at (27, 3).
 */
using System;
using UnityEngine;

public class C100_003 : Dear_Common
{
	private BlgCharController m_ana;

	protected override void _Start()
	{
		this.SetScriptAction(new Action(this.FadeOut));
		this.SetScriptAction(new Action(this.SetInitialise));
	}

	private void SetInitialise()
	{
		this.SetScriptAction(new Action(this.SetStartData));
		this.SetScriptAction(new Action(this.SetEventAct));
	}

	private void SetStartData()
	{
		this.SB_LoadEventMapData(3, delegate
		{
			this.m_ana = this.SB_LoadChara(9, true);
			this.SB_SetChara(this.m_ana, new Vector2(39f, 15.5f), 0);
			this.SB_SetChara(this.m_player, new Vector2(39f, 12f), 180);
			this.SB_SetEventCamera(true, new Vector2(39f, 15.5f), true, true, true);
			this.SB_CharaCtrl_WALK(this.m_player, new Vector2(39f, 13f), 3f, false);
		});
	}

	private void SetEventAct()
	{
		this.SetScriptAction(new Action(this.FadeIn));
		this.SetScriptAction(new Action(this.WaitTime_01));
		this.SetScriptAction(new Action(this.Talk_00));
		this.SetScriptAction(new Action(this.SB_FadeOutMapChange));
		this.SetScriptAction(new Action(this.MapJump_10));
		this.SetScriptAction(new Action(this.FadeIn));
		this.SetScriptAction(new Action(this.Talk_10));
		this.SetScriptAction(new Action(this.SB_FadeOutEv));
		this.SetScriptAction(new Action(this.SetEndEvent));
		this.SetScriptAction(new Action(this.FadeIn));
	}

	private void Talk_00()
	{
		base.SetEvenTable(174);
	}

	private void MapJump_10()
	{
		// m_ana from SetStartData is moved rather than reloaded, so this same instance is the one
		// SetEndEvent releases.
		this.SB_SetChara(this.m_ana, new Vector2(26f, 76f), 180);
		this.SB_SetChara(this.m_player, new Vector2(27f, 76f), 180);
		this.SB_SetEventCamera(true, new Vector2(27f, 79f), true, true, true);
		this.SB_PlayBgm(18, 0f);
	}

	private void Talk_10()
	{
		base.SetEvenTable(184);
	}

	private void SetEndEvent()
	{
		this.SB_AddHavorable(9, 50);
		this.m_ana.Release();
		this.SB_EndEventdMapData(delegate
		{
			this.SB_SetChara(this.m_player, new Vector2(27f, 3f), 180);
			this.SB_ResetEventCamera(false);
		});
	}
}
