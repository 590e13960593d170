/*
 * Continues the opening on event map 2, where character 9 and the player talk. The camera then
 * tours the map in three fade-separated pans before both characters are moved to a new spot for
 * more dialogue and a set of gifts. Each pan fades out, jumps the camera with a zero-duration
 * scroll, fades in, and then scrolls over several seconds, so the jump is never seen. SetEndEvent
 * releases the character, sets a flag, records the character in the picture book and leaves the
 * event map. The final FadeIn reveals the restored camera.
 */
using System;
using UnityEngine;

public class CH00_002 : CH00_Common
{
	/// <summary>
	/// Character 9 from the map-load callback. It is released in SetEndEvent, so no step after that
	/// may use it.
	/// </summary>
	private BlgCharController m_ana;

	public CH00_002()
	{
	}

	protected override void _Start()
	{
		base.SetScriptAction(new Action(this.SB_FadeOutEvLoadMap), false);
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
			this.m_ana = SB_LoadChara(9, true);
			SB_SetChara(this.m_ana, new Vector2(4f, 24f), 270);
			SB_SetChara(this.m_player, new Vector2(5f, 23f), 270);
			base.SB_SetEventCamera(true, new Vector2(5f, 24f), true, true, true);
			// A zoom of 1.2 with zero duration applies at once. Later zoom calls at the same 1.2
			// only keep it steady during their scrolls.
			base.SB_SetCameraZoom(1.2f, 0f);
		});
	}

	private void SetEventAct()
	{
		base.SetScriptAction(new Action(this.FadeIn), false);
		base.SetScriptAction(new Action(this.Talk_00), false);
		base.SetScriptAction(new Action(this.Action_10), false);
		base.SetScriptAction(new Action(this.WaitTime_01), false);
		base.SetScriptAction(new Action(this.Action_11), false);
		base.SetScriptAction(new Action(this.WaitTime_005), false);
		base.SetScriptAction(new Action(this.Action_12), false);
		base.SetScriptAction(new Action(this.WaitTime_005), false);
		base.SetScriptAction(new Action(this.SB_FadeOutEv), false);
		base.SetScriptAction(new Action(this.WaitTime_005), false);
		base.SetScriptAction(new Action(this.Action_13), false);
		base.SetScriptAction(new Action(this.WaitTime_001), false);
		base.SetScriptAction(new Action(this.Action_14), false);
		base.SetScriptAction(new Action(this.FadeIn), false);
		base.SetScriptAction(new Action(this.WaitTime_04), false);
		base.SetScriptAction(new Action(this.SB_FadeOutEv), false);
		base.SetScriptAction(new Action(this.WaitTime_005), false);
		base.SetScriptAction(new Action(this.Action_15), false);
		base.SetScriptAction(new Action(this.WaitTime_001), false);
		base.SetScriptAction(new Action(this.Action_16), false);
		base.SetScriptAction(new Action(this.FadeIn), false);
		base.SetScriptAction(new Action(this.WaitTime_01), false);
		base.SetScriptAction(new Action(this.WaitTime_04), false);
		base.SetScriptAction(new Action(this.SB_FadeOutEv), false);
		base.SetScriptAction(new Action(this.WaitTime_005), false);
		base.SetScriptAction(new Action(this.Action_17), false);
		base.SetScriptAction(new Action(this.WaitTime_001), false);
		base.SetScriptAction(new Action(this.FadeIn), false);
		base.SetScriptAction(new Action(this.Talk_10), false);
		base.SetScriptAction(new Action(this.Action_20), false);
		base.SetScriptAction(new Action(this.WaitTime_01), false);
		base.SetScriptAction(new Action(this.Action_21), false);
		base.SetScriptAction(new Action(this.Talk_20), false);
		base.SetScriptAction(new Action(this.Action_30), false);
		base.SetScriptAction(new Action(this.Action_31), false);
		base.SetScriptAction(new Action(this.Action_32), false);
		base.SetScriptAction(new Action(this.Action_33), false);
		base.SetScriptAction(new Action(this.Action_34), false);
		base.SetScriptAction(new Action(this.Talk_30), false);
		base.SetScriptAction(new Action(this.SB_FadeOutEv), false);
		base.SetScriptAction(new Action(this.SetEndEvent), false);
		base.SetScriptAction(new Action(this.FadeIn), false);
	}

	private void Talk_00()
	{
		base.SetEvenTable(38);
	}

	private void Action_10()
	{
		SB_CharaCtrl_ChangeFace(this.m_player, 5);
		SB_SetEmotion(this.m_player, 2, true);
	}

	private void Action_11()
	{
		// The zoom duration of 2.6 matches the scroll duration, so both are given the same length.
		this.SB_SetCameraZoom(1.2f, 2.6f);
		this.SB_SetCameraScroll(new Vector2(15f, 28f), 2.6f, true, false);
	}

	private void Action_12()
	{
		this.SB_SetCameraZoom(1.2f, 3f);
		this.SB_SetCameraScroll(new Vector2(25f, 28f), 3f, true, false);
	}

	private void Action_13()
	{
		// A duration of 0 jumps the camera while the screen is dark from the preceding
		// SB_FadeOutEv.
		this.SB_SetCameraScroll(new Vector2(19f, 48f), 0f, true, false);
	}

	private void Action_14()
	{
		// This pans from x 19 to x 35 over 5 seconds. FadeIn is queued right after it, so the pan
		// is already under way as the screen appears.
		this.SB_SetCameraScroll(new Vector2(35f, 48f), 5f, true, false);
	}

	private void Action_15()
	{
		this.SB_SetCameraScroll(new Vector2(42f, 40f), 0f, true, false);
	}

	private void Action_16()
	{
		this.SB_SetCameraScroll(new Vector2(44f, 12f), 6f, true, false);
	}

	private void Action_17()
	{
		// Both characters are moved to the next meeting point while the screen is still faded out,
		// and the event camera is re-centred on them.
		SB_SetChara(this.m_ana, new Vector2(13f, 26f), 270);
		SB_SetChara(this.m_player, new Vector2(14.5f, 26f), 0);
		base.SB_SetEventCamera(true, new Vector2(14f, 28f), true, true, true);
	}

	private void Talk_10()
	{
		base.SetEvenTable(40);
	}

	private void Action_20()
	{
		// Walks from (13, 26) to (13, 28). Action_30 later walks the character back to (13, 26).
		SB_CharaCtrl_WALK(this.m_ana, new Vector2(13f, 28f), 2f, true);
	}

	private void Action_21()
	{
		SB_CharaCtrl_TURN(this.m_player, this.m_ana, 0.5f, false);
		SB_CharaCtrl_MOTION(this.m_ana, 0x3E, true);
	}

	private void Talk_20()
	{
		base.SetEvenTable(44);
	}

	private void Action_22()
	{
	}

	private void Action_30()
	{
		SB_CharaCtrl_WALK(this.m_ana, new Vector2(13f, 26f), 2f, true);
	}

	private void Action_31()
	{
		SB_CharaCtrl_TURN(this.m_player, this.m_ana, 0.5f, false);
		SB_CharaCtrl_TURN(this.m_ana, this.m_player, 0.5f, true);
	}

	private void Action_32()
	{
		// Three SB_PresentActionEx calls follow in order, with ids 0x1E3, 0x1DD and 0xE0 and
		// second numbers 1, 1 and 10. Only this first call passes false as its last argument.
		SB_PresentActionEx(this.m_ana, this.m_player, 0x1E3, 1, true, 0, false, false);
	}

	private void Action_33()
	{
		SB_PresentActionEx(this.m_ana, this.m_player, 0x1DD, 1, true, 0, false, true);
	}

	private void Action_34()
	{
		SB_PresentActionEx(this.m_ana, this.m_player, 0xE0, 10, true, 0, true, true);
	}

	private void Talk_30()
	{
		base.SetEvenTable(48);
	}

	private void SetEndEvent()
	{
		// The character is released before leaving the event map and after its last use in
		// Action_34 and Talk_30.
		this.m_ana.Release();
		EventManager.GetInstance().SetFlag(0x758);
		// Uses the same id 9 that SB_LoadChara was given in SetStartData.
		SB_EntryPictureBook_Chara(9, false);
		// The camera reset runs in the callback, after the event map has been left, and the FadeIn
		// queued next shows the result.
		base.SB_EndEventdMapData(() =>
			SB_ResetEventCamera(false));
	}
}
