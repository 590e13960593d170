/*
 * Plays a hand-over scene on event map 20. Character 27 turns away, and during a fade a sound
 * plays and item 860 appears as a map sprite beside it. After the sprite is hidden, the item is
 * presented to the player, the hidden character 18 warps in, and the player runs off and is
 * hidden. SetEndEvent uses items 381, 377 and 429, clears flag 1891 set by CH06_009, and returns
 * the player to (5, 51) on map 3.
 */
using System;
using UnityEngine;

public class CH06_011 : CH06_Common
{
	private BlgCharController m_verse;
	private BlgCharController m_doc;
	private BlgSprite m_iteam;

	protected override void _Start()
	{
		SetScriptAction(new Action(this.SB_FadeOutMapChange));
		SetScriptAction(new Action(this.SetInitialise));
	}

	private void SetInitialise()
	{
		SetScriptAction(new Action(this.SetStartData));
		SetScriptAction(new Action(this.SetEventAct));
	}

	private void SetStartData()
	{
		base.SB_LoadEventMapData(20, delegate
		{
			this.m_doc = base.SB_LoadChara(27, true);
			base.SB_SetChara(this.m_doc, new Vector2(5f, 4f), 270);
			this.m_verse = base.SB_LoadChara(18, true);
			base.SB_SetChara(this.m_verse, new Vector2(9f, 3f), 150);
			// Character 18 stays hidden until Action_40 warps it in.
			base.SB_SetHide(this.m_verse, true, true);
			base.SB_SetChara(this.m_player, new Vector2(7f, 4f), 90);
			base.SB_SetEventCamera(true, new Vector2(6f, 5f), true, true, true);
			base.SB_ChangeBgm(13);
		});
	}

	private void SetEventAct()
	{
		SetScriptAction(new Action(this.FadeIn));
		SetScriptAction(new Action(this.Action_00));
		SetScriptAction(new Action(this.Talk_00));
		SetScriptAction(new Action(this.Action_05));
		// Action_10 runs between FadeOut and FadeIn, so the turn, sound and item sprite happen
		// while the screen is dark.
		SetScriptAction(new Action(this.FadeOut));
		SetScriptAction(new Action(this.Action_10));
		SetScriptAction(new Action(this.WaitTime_03));
		SetScriptAction(new Action(this.FadeIn));
		SetScriptAction(new Action(this.Action_11));
		SetScriptAction(new Action(this.Talk_10));
		SetScriptAction(new Action(this.Action_20));
		SetScriptAction(new Action(this.Action_21));
		SetScriptAction(new Action(this.WaitTime_01));
		SetScriptAction(new Action(this.Action_22));
		SetScriptAction(new Action(this.WaitTime_01));
		SetScriptAction(new Action(this.Action_23));
		SetScriptAction(new Action(this.Talk_20));
		SetScriptAction(new Action(this.Action_30));
		SetScriptAction(new Action(this.Talk_30));
		SetScriptAction(new Action(this.Action_40));
		SetScriptAction(new Action(this.Talk_40));
		SetScriptAction(new Action(this.Action_50));
		SetScriptAction(new Action(this.Action_51));
		SetScriptAction(new Action(this.Talk_50));
		SetScriptAction(new Action(this.SB_FadeOutEvLoadMap));
		SetScriptAction(new Action(this.SetEndEvent));
		SetScriptAction(new Action(this.FadeIn));
	}

	private void Action_00()
	{
	}

	private void Talk_00()
	{
		this.SetEvenTable(1664);
	}

	private void Action_05()
	{
		base.SB_CharaCtrl_TURN(this.m_doc, 90f, 0.5f, false, false);
	}

	private void Action_10()
	{
		base.SB_PlaySe(89);
		// A zero duration snaps the character to direction 0 during the fade.
		base.SB_CharaCtrl_TURN(this.m_doc, 0f, 0f, true, true);
		// The sprite sits at (4, 4), next to the character at (5, 4); m_iteam keeps it so
		// Action_21 can hide it and SetEndEvent can release it.
		this.m_iteam = base.SB_CreateMapSpriteItem(860, new Vector2(4f, 4f), 0.3f, 0f, false);
	}

	private void Action_11()
	{
		base.SB_CharaCtrl_NPC_MOTION(this.m_doc, 10, true);
	}

	private void Talk_10()
	{
		this.SetEvenTable(1670);
	}

	private void Action_20()
	{
		base.SB_CharaCtrl_TURN(this.m_doc, 90f, 0.4f, true, true);
	}

	private void Action_21()
	{
		base.SB_HideMapSprite(this.m_iteam, true, false, 0.6f);
	}

	private void Action_22()
	{
		base.SB_CharaCtrl_TURN(this.m_doc, this.m_player, 0.4f, true);
	}

	private void Action_23()
	{
		// Presents item 860, the same ID as the sprite, from character 27 to the player.
		base.SB_PresentActionEx(this.m_doc, this.m_player, 860, 1, true, 24, true, false);
	}

	private void Talk_20()
	{
		this.SetEvenTable(1674);
	}

	private void Action_30()
	{
		base.SB_CharaCtrl_TURN(this.m_doc, 90f, 0.5f, false, false);
		base.SB_CharaCtrl_WALK(this.m_player, new Vector2(8f, 4f), 2f, true);
	}

	private void Talk_30()
	{
		this.SetEvenTable(1678);
	}

	private void Action_40()
	{
		base.SB_CharaCtrl_TURN(this.m_player, 0f, 0.5f, true, false);
		// The player turns to 0 while character 18 appears through WARP_WIZ, ending the hidden
		// state it had from load.
		base.SB_CharaCtrl_WARP_WIZ(this.m_verse, true);
	}

	private void Talk_40()
	{
		this.SetEvenTable(1682);
	}

	private void Action_50()
	{
		base.SB_CharaCtrl_RUN(this.m_player, new Vector2(8f, 1f), 6f, true);
	}

	private void Action_51()
	{
		base.SB_CharaCtrl_TURN(this.m_doc, this.m_player, 0.4f, true);
		// The player is hidden here and shown again only in the map-end callback of SetEndEvent.
		base.SB_SetHide(this.m_player, true, true);
		base.SB_PlaySe(59);
	}

	private void Talk_50()
	{
		this.SetEvenTable(1686);
	}

	private void SetEndEvent()
	{
		// The item sprite is released first, then the items are used with the counts 40, 10 and 1.
		base.SB_ReleaseMapSprite(this.m_iteam);
		base.SB_UseItem(381, 40);
		base.SB_UseItem(377, 10);
		base.SB_UseItem(429, 1);
		this.m_verse.Release();
		this.m_doc.Release();
		EventManager.GetInstance().ResetFlag(1891);
		base.SB_EndEventdMapData(3, delegate
		{
			base.SB_SetChara(this.m_player, new Vector2(5f, 51f), 0);
			// This undoes the hide from Action_51; without it the player would stay invisible
			// after the event.
			base.SB_SetHide(this.m_player, false, false);
			base.SB_ResetEventCamera(false);
		});
	}
}
