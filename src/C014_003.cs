/*
 * Plays a two-location scene with m_lucy and no player choice. After Talk_00 on map 26, the screen
 * fades out, MapJump_10 releases m_lucy and loads map 3, and a fresh m_lucy is created there. On
 * map 3 she turns, talks and walks off. SetEndEvent then adds a fixed 50 through SB_AddHavorable
 * and ends the event map with the player at (27, 3).
 */
using System;
using UnityEngine;

public class C014_003 : Dear_Common
{
	private BlgCharController m_lucy;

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
		this.SB_LoadEventMapData(26, delegate
		{
			this.m_lucy = this.SB_LoadChara(12, true);
			this.SB_SetChara(this.m_lucy, new Vector2(5f, 5f), 0);
			this.SB_SetChara(this.m_player, new Vector2(5f, 3f), 180);
			this.SB_SetEventCamera(true, new Vector2(5f, 5.5f), true, true, true);
			this.SB_ChangeBgm(15);
		});
	}

	private void SetEventAct()
	{
		this.SetScriptAction(new Action(this.FadeIn));
		this.SetScriptAction(new Action(this.Action_00));
		this.SetScriptAction(new Action(this.Talk_00));
		// The fade-out is queued before MapJump_10 and FadeIn after it, so the map change sits
		// between a fade-out and a fade-in.
		this.SetScriptAction(new Action(this.SB_FadeOutMapChange));
		this.SetScriptAction(new Action(this.MapJump_10));
		this.SetScriptAction(new Action(this.FadeIn));
		this.SetScriptAction(new Action(this.Action_10));
		this.SetScriptAction(new Action(this.Talk_10));
		this.SetScriptAction(new Action(this.Action_20));
		this.SetScriptAction(new Action(this.Talk_20));
		this.SetScriptAction(new Action(this.Action_30));
		this.SetScriptAction(new Action(this.WaitTime_01));
		this.SetScriptAction(new Action(this.SB_FadeOutEv));
		this.SetScriptAction(new Action(this.SetEndEvent));
		this.SetScriptAction(new Action(this.FadeIn));
	}

	private void Action_00()
	{
	}

	private void Talk_00()
	{
		base.SetEvenTable(775);
	}

	private void MapJump_10()
	{
		// The old m_lucy is released before the new map loads. The callback then reassigns the
		// field to a newly loaded character 12, so later steps and SetEndEvent use the map-3
		// instance.
		this.m_lucy.Release();
		this.SB_LoadEventMapData(3, delegate
		{
			this.m_lucy = this.SB_LoadChara(12, true);
			this.SB_SetChara(this.m_lucy, new Vector2(26f, 76f), 180);
			this.SB_SetChara(this.m_player, new Vector2(27f, 76f), 180);
			this.SB_SetEventCamera(true, new Vector2(27f, 79f), true, true, true);
			this.SB_ChangeBgm(19);
		});
	}

	private void Action_10()
	{
	}

	private void Talk_10()
	{
		base.SetEvenTable(779);
	}

	private void Action_20()
	{
		this.SB_CharaCtrl_TURN(this.m_lucy, 90f, 0.4f, false, true);
	}

	private void Talk_20()
	{
		base.SetEvenTable(802);
	}

	private void Action_30()
	{
		this.SB_CharaCtrl_WALK(this.m_lucy, new Vector2(26f, 71f), 6f, false);
	}

	private void SetEndEvent()
	{
		// With no choice in this scene, the amount for id 12 is fixed at 50.
		this.SB_AddHavorable(12, 50);
		this.m_lucy.Release();
		this.SB_EndEventdMapData(delegate
		{
			this.SB_SetChara(this.m_player, new Vector2(27f, 3f), 180);
			this.SB_ResetEventCamera(false);
		});
	}
}
