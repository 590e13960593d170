/*
 * Runs a pick-up scene around a map object at position (15, 26), passed as 0xF and 0x1A. On the
 * current map, the player plays a motion, the object there is hidden, effects play at the same
 * spot and a new object is created, then the scene moves to event map 2. There the object is
 * rebuilt, character 0x1F is placed hidden and later warped in, and the player receives item
 * 0x352. When arg_f is 1, a debug start first sets flag 0x9B and jumps to map 2 with the player
 * placed, then joins the normal path.
 */
using System;
using UnityEngine;

public class CH00_010 : CH00_Common
{
	private Vector2 m_playerPos;

	private BlgCharController m_chara;

	/// <summary>
	/// Map object at 0xF, 0x1A. SetStartData reassigns it, so the one from Action_02 is no longer
	/// referenced after the map change.
	/// </summary>
	private MapObjRenderer m_lithography;

	/// <summary>
	/// Sprite returned by attaching item 0x352. Each attach is matched by a detach, in Action_12
	/// and in SetEndEvent.
	/// </summary>
	private BlgSprite m_holditem;

	public CH00_010()
	{
	}

	protected override void _Start()
	{
		// arg_f 1 selects the debug entry, and any other value runs the scene from the current
		// map.
		if (this.arg_f == 1)
		{
			base.SetScriptAction(new Action(this.Debuginit), false);
			base.SetScriptAction(new Action(this.FadeIn), false);
			base.SetScriptAction(new Action(this.preEventAct), false);
		}
		else
		{
			base.SetScriptAction(new Action(this.preEventAct), false);
		}
	}

	private void Debuginit()
	{
		EventManager.GetInstance().SetFlag(0x9B);
		base.SB_EndEventdMapData(2, delegate
		{
			SB_SetChara(this.m_player, new Vector2(16f, 26f), 90);
		});
	}

	private void preEventAct()
	{
		base.SetScriptAction(new Action(this.Action_00), false);
		base.SetScriptAction(new Action(this.WaitTime_005), false);
		base.SetScriptAction(new Action(this.Action_01), false);
		base.SetScriptAction(new Action(this.Action_01_1), false);
		base.SetScriptAction(new Action(this.WaitTime_001), false);
		base.SetScriptAction(new Action(this.Action_02), false);
		base.SetScriptAction(new Action(this.WaitTime_005), false);
		base.SetScriptAction(new Action(this.SB_FadeOutMapChange), false);
		base.SetScriptAction(new Action(this.SetInitialise), false);
	}

	private void Action_00()
	{
		SB_CharaCtrl_MOTION(this.m_player, 0x3C, false);
	}

	private void Action_01()
	{
		SB_SetMapObjHide(0xF, 0x1A);
		SB_SetMapEffect(15f, 26f, 3, -0.5f);
	}

	private void Action_01_1()
	{
		SB_SetMapEffect(15f, 26f, 0x12, -2f);
	}

	private void Action_02()
	{
		this.m_lithography = SB_CreateMapObj(0xF, 0x1A, 0x31, true);
	}

	private void SetInitialise()
	{
		base.SetScriptAction(new Action(this.SetStartData), false);
		base.SetScriptAction(new Action(this.SetEventAct), false);
	}

	private void SetStartData()
	{
		this.m_playerPos = this.m_player.GetPos();
		// Cleared on both paths, so the flag set by Debuginit does not outlive the scene.
		EventManager.GetInstance().ResetFlag(0x9B);
		base.SB_LoadEventMapData(2, delegate
		{
			this.m_lithography = SB_CreateMapObj(0xF, 0x1A, 0x31, true);
			this.m_chara = SB_LoadChara(0x1F, true);
			SB_SetChara(this.m_chara, new Vector2(14.8f, 26f), 0);
			// Character 0x1F stays hidden until SB_CharaCtrl_WARP_CORO runs in Action_13.
			SB_SetHide(this.m_chara, true, true);
			SB_SetChara(this.m_player, new Vector2(16.2f, 26f), 90);
			base.SB_SetEventCamera(true, new Vector2(15f, 27f), true, true, true);
			SB_PlayBgm(21, 0f);
		});
	}

	private void SetEventAct()
	{
		base.SetScriptAction(new Action(this.FadeIn), false);
		base.SetScriptAction(new Action(this.Talk_00), false);
		base.SetScriptAction(new Action(this.Action_10), false);
		base.SetScriptAction(new Action(this.WaitTime_005), false);
		base.SetScriptAction(new Action(this.Action_11), false);
		base.SetScriptAction(new Action(this.WaitTime_02), false);
		base.SetScriptAction(new Action(this.Action_12), false);
		base.SetScriptAction(new Action(this.Action_13), false);
		base.SetScriptAction(new Action(this.Action_14), false);
		base.SetScriptAction(new Action(this.Talk_10), false);
		base.SetScriptAction(new Action(this.Action_20), false);
		base.SetScriptAction(new Action(this.Talk_20), false);
		base.SetScriptAction(new Action(this.SB_FadeOutEv), false);
		base.SetScriptAction(new Action(this.SetEndEvent), false);
		base.SetScriptAction(new Action(this.FadeIn), false);
	}

	private void Talk_00()
	{
		base.SetEvenTable(99);
	}

	private void Action_10()
	{
		SB_CharaCtrl_MOTION(this.m_player, 6, false);
	}

	private void Action_11()
	{
		this.m_holditem = SB_CharaCtrl_AttachItem(this.m_player, 0x352, 0f);
		// Hiding the map object while the item is attached and added to the inventory leaves only
		// the held item on screen.
		this.m_lithography.gameObject.SetActive(false);
		SB_AddItem(0x352, 1, true, false);
	}

	private void Action_12()
	{
		SB_CharaCtrl_STAY(this.m_player, false);
		SB_CharaCtrl_DettachItem(this.m_player, this.m_holditem);
	}

	private void Action_13()
	{
		SB_CharaCtrl_WARP_CORO(this.m_chara, true);
	}

	private void Action_14()
	{
		SB_CharaCtrl_TURN(this.m_chara, this.m_player, 0.5f, true);
	}

	private void Talk_10()
	{
		base.SetEvenTable(102);
	}

	private void Action_20()
	{
		SB_CharaCtrl_MOTION(this.m_player, 0x3F, true);
		// Reattached after Action_12 detached it, and SetEndEvent detaches this second sprite.
		this.m_holditem = SB_CharaCtrl_AttachItem(this.m_player, 0x352, 0.5f);
	}

	private void Talk_20()
	{
		base.SetEvenTable(111);
	}

	private void SetEndEvent()
	{
		SB_CharaCtrl_DettachItem(this.m_player, this.m_holditem);
		this.m_chara.Release();
		// Same id 0x1F that SB_LoadChara used in SetStartData.
		SB_EntryPictureBook_Chara(0x1F, false);
		base.SB_EndEventdMapData(new Action(() =>{
			this.m_player.SetPos(this.m_playerPos, true);
			this.SB_ResetEventCamera(false);
		}));
	}
}
