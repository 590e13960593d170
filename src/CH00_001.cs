/*
 * Plays an opening scene on event map 0x10 that starts with a map-change fade-out. After the fade
 * it loads the map, places character 9 and the player, and queues the staged steps that follow.
 * Each step is registered with SetScriptAction in playback order. SetInitialise adds the loading
 * and acting steps only when it runs, which is after the fade-out. The loaded character is kept in
 * m_ana so later steps can move it, and EndEventProcess releases it before chaining to CH00_002.
 */
using System;
using UnityEngine;

public class CH00_001 : CH00_Common
{
	/// <summary>
	/// Character 9, created inside the map-load callback. It is null until that callback has run,
	/// so every step that uses it must come after SetStartData.
	/// </summary>
	private BlgCharController m_ana;

	public CH00_001()
	{
	}

	protected override void _Start()
	{
		base.SetScriptAction(new Action(this.SB_FadeOutMapChange), false);
		base.SetScriptAction(new Action(this.SetInitialise), false);
	}

	private void SetInitialise()
	{
		base.SetScriptAction(new Action(this.SetStartData), false);
		base.SetScriptAction(new Action(this.SetEventAct), false);
	}

	private void SetStartData()
	{
		SB_SetWeatherHold(0, false, false);
		base.SB_LoadEventMapData(0x10, delegate
		{
			this.m_ana = SB_LoadChara(9, true);
			SB_SetChara(this.m_ana, new Vector2(6f, 5.8f), 180);
			SB_SetCharaEventPos(this.m_player, 0x17, 0f, 0f, -1, true);
			base.SB_SetEventCamera(true, new Vector2(3.5f, 5.5f), true, true, true);
		});
	}

	private void SetEventAct()
	{
		base.SetScriptAction(new Action(this.FadeIn), false);
		base.SetScriptAction(new Action(this.WaitTime_01), false);
		base.SetScriptAction(new Action(this.Action_00), false);
		base.SetScriptAction(new Action(this.WaitTime_001), false);
		base.SetScriptAction(new Action(this.Action_01), false);
		base.SetScriptAction(new Action(this.Action_02), false);
		base.SetScriptAction(new Action(this.WaitTime_001), false);
		base.SetScriptAction(new Action(this.Action_03), false);
		base.SetScriptAction(new Action(this.WaitTime_001), false);
		base.SetScriptAction(new Action(this.Action_04), false);
		// Dialogue table 1 plays only after Action_04 has turned both characters toward each
		// other.
		base.SetScriptAction(new Action(this.Talk_00), false);
		base.SetScriptAction(new Action(this.WaitTime_001), false);
		base.SetScriptAction(new Action(this.Action_10), false);
		base.SetScriptAction(new Action(this.WaitTime_001), false);
		base.SetScriptAction(new Action(this.Action_11), false);
		base.SetScriptAction(new Action(this.WaitTime_02), false);
		base.SetScriptAction(new Action(this.Talk_10), false);
		base.SetScriptAction(new Action(this.SB_FadeOutEvLoadMap), false);
	}

	private void Action_00()
	{
		SB_CharaCtrl_SLEEP(this.m_player, 0x33, 0x18, false, false, 180);
	}

	private void Action_01()
	{
		SB_SetCameraScroll(new Vector2(3.5f, 6.1f), 2f, true, false);
		SB_CharaCtrl_MOTION(this.m_player, 0x3E, true);
	}

	private void Action_02()
	{
		SB_SetEmotion(this.m_ana, 2, true);
		SB_CharaCtrl_TURN(this.m_ana, 0f, 0.5f, true, true);
	}

	private void Action_03()
	{
		SB_CharaCtrl_WALK(this.m_ana, new Vector2(5f, 4f), 2f, true);
	}

	private void Action_04()
	{
		SB_PlayBgm(30, 5f);
		// These turns pass a target character instead of a fixed angle, so each character faces
		// wherever the other ended up after the walk.
		SB_CharaCtrl_TURN(this.m_ana, this.m_player, 0.5f, true);
		SB_CharaCtrl_TURN(this.m_player, this.m_ana, 0.5f, true);
	}

	private void Talk_00()
	{
		base.SetEvenTable(1);
	}

	private void Action_10()
	{
	}

	private void Action_11()
	{
		SB_SetEmotion(this.m_player, 0xD, true);
	}

	private void Talk_10()
	{
		base.SetEvenTable(4);
	}

	public override void EndEventProcess()
	{
		this.m_ana.Release();
		// Chains to CH00_002, which opens with the same event-map fade-out that ends this scene's
		// action list.
		base.SetAfterScript("CH00_002");
	}
}
