/*
 * Plays one talk with character 27 on event map 20 under BGM 13, then returns the player to (5,
 * 51) on map 3. It opens with SB_FadeOutMapChange rather than FadeOut, and SetEndEvent releases
 * the character before leaving the event map.
 */
using System;
using UnityEngine;

public class CH06_010 : CH06_Common
{
	private BlgCharController m_doc;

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
			base.SB_SetChara(this.m_doc, new Vector2(7f, 5f), 0);
			base.SB_SetChara(this.m_player, new Vector2(7f, 3f), 180);
			base.SB_SetEventCamera(true, new Vector2(7f, 5.5f), true, true, true);
			base.SB_ChangeBgm(13);
		});
	}

	private void SetEventAct()
	{
		SetScriptAction(new Action(this.FadeIn));
		SetScriptAction(new Action(this.Talk_00));
		SetScriptAction(new Action(this.SB_FadeOutEvLoadMap));
		SetScriptAction(new Action(this.SetEndEvent));
		SetScriptAction(new Action(this.FadeIn));
	}

	private void Talk_00()
	{
		this.SetEvenTable(1654);
	}

	private void SetEndEvent()
	{
		// This is the only controller the scene loads; the player is repositioned, not released.
		this.m_doc.Release();
		base.SB_EndEventdMapData(3, delegate
		{
			base.SB_SetChara(this.m_player, new Vector2(5f, 51f), 0);
			base.SB_ResetEventCamera(false);
		});
	}
}
