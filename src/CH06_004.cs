/*
 * Plays a home scene on event map 8 in which the player and partner watch the child run a short
 * way, with dialogue chosen by partner ID. _Start queues FadeOut and SetInitialise, and
 * SetInitialise queues SetStartData and then SetEventAct. SetEventAct reads m_partnerSexBoy, so it
 * depends on SetStartData having set it first. The scene ends by releasing the loaded characters,
 * setting the time and leaving the event map.
 */
using System;
using UnityEngine;

public class CH06_004 : CH06_Common
{
	private BlgCharController m_child;
	private BlgCharController m_partner;
	private int m_partnerId;
	/// <summary>
	/// Set when the player is not a boy on the normal path, or when arg_d is 1 on the arg_f path;
	/// it picks the starting layout and whether the opening exchange plays.
	/// </summary>
	private bool m_partnerSexBoy;

	protected override void _Start()
	{
		SetScriptAction(new Action(this.FadeOut));
		SetScriptAction(new Action(this.SetInitialise));
	}

	private void SetInitialise()
	{
		SetScriptAction(new Action(this.SetStartData));
		SetScriptAction(new Action(this.SetEventAct));
	}

	private void SetStartData()
	{
		// When arg_f is 1 the partner comes from arg_c and flags 183 and 160 are written here;
		// otherwise the current partner is read from EventManager.
		if (this.arg_f != 1)
		{
			this.m_partnerId = EventManager.GetInstance().GetPartnerID();
			if (!EventManager.GetInstance().CheckPlayerSexBoy())
			{
				this.m_partnerSexBoy = true;
			}
		}
		else
		{
			this.m_partnerId = this.arg_c;
			EventManager.GetInstance().SetFlagValue(183, 2);
			EventManager.GetInstance().SetFlag(160);
			if (this.arg_d == 1)
			{
				this.m_partnerSexBoy = true;
			}
			if (EventManager.GetInstance().GetFirstChildID() == 0)
			{
				SaveDataManager.GetInstance().GetSaveData().m_eventParamData.AddNPC(6);
			}
		}
		EventManager.GetInstance().SetChildGrowthLevel(2);
		// The child ID is read again only after the optional AddNPC(6), so the clothing call uses
		// the value as it stands after that step.
		int childId = EventManager.GetInstance().GetFirstChildID();
		base.SB_SetCharaCloth(childId, 1, false);
		base.SB_LoadEventMapData(8, delegate
		{
			this.m_child = base.SB_LoadChild();
			base.SB_SetChara(this.m_child, new Vector2(7f, 11f), 270);
			this.m_partner = base.SB_LoadChara(this.m_partnerId, true);
			// With m_partnerSexBoy the player starts at event position 2; otherwise the player
			// shares position 3 with the partner, facing 270 while the partner faces 90.
			if (this.m_partnerSexBoy)
			{
				base.SB_SetCharaEventPos(this.m_partner, 3, 1f, 0f, 180, false);
				base.SB_SetCharaEventPos(this.m_player, 2, 0f, 0f, -1, true);
			}
			else
			{
				base.SB_SetCharaEventPos(this.m_partner, 3, 1f, 0f, 90, true);
				base.SB_SetCharaEventPos(this.m_player, 3, 0f, 0f, 270, true);
			}
			base.SB_SetEventCamera(true, new Vector2(17f, 10.5f), true, true, true);
		});
	}

	private void SetEventAct()
	{
		SetScriptAction(new Action(this.FadeIn));
		// Talk_00, the player's Action_00 motion and the mutual turn play only in the
		// m_partnerSexBoy layout, and both layouts then share the rest.
		if (this.m_partnerSexBoy)
		{
			SetScriptAction(new Action(this.Talk_00));
			SetScriptAction(new Action(this.Action_00));
			SetScriptAction(new Action(this.Action_01));
		}
		SetScriptAction(new Action(this.Talk_10));
		SetScriptAction(new Action(this.Action_20));
		SetScriptAction(new Action(this.Action_21));
		SetScriptAction(new Action(this.WaitTime_001));
		SetScriptAction(new Action(this.Talk_20));
		SetScriptAction(new Action(this.SB_FadeOutEv));
		SetScriptAction(new Action(this.SetEndEvent));
		SetScriptAction(new Action(this.FadeIn));
	}

	private void Talk_00()
	{
		// ID 1033 is used unless the partner is 14 to 18; for example, partner 16 gives 1098.
		int id = 1033;
		switch (this.m_partnerId)
		{
		case 14:
			id = 1078;
			break;
		case 15:
			id = 1088;
			break;
		case 16:
			id = 1098;
			break;
		case 17:
			id = 1109;
			break;
		case 18:
			id = 1121;
			break;
		}
		this.SetEvenTable(id);
	}

	private void Action_00()
	{
		base.SB_CharaCtrl_SLEEP(this.m_player, 51, 3, false, false, 0);
	}

	private void Action_01()
	{
		base.SB_CharaCtrl_TURN(this.m_partner, this.m_player, 0.3f, false);
		base.SB_CharaCtrl_TURN(this.m_player, this.m_partner, 0.3f, true);
	}

	private void Talk_10()
	{
		// The default 1035 covers partners outside 9 to 18; partner 12, for instance, gives 1060.
		int id = 1035;
		switch (this.m_partnerId)
		{
		case 9:
			id = 1033;
			break;
		case 10:
			id = 1042;
			break;
		case 11:
			id = 1051;
			break;
		case 12:
			id = 1060;
			break;
		case 13:
			id = 1069;
			break;
		case 14:
			id = 1080;
			break;
		case 15:
			id = 1090;
			break;
		case 16:
			id = 1100;
			break;
		case 17:
			id = 1111;
			break;
		case 18:
			id = 1123;
			break;
		}
		this.SetEvenTable(id);
	}

	private void Action_20()
	{
		// The camera scrolls toward the child's spot while the partner and the player turn to face
		// the child.
		base.SB_SetCameraScroll(new Vector2(8.5f, 11.5f), 1.8f, true, true);
		base.SB_CharaCtrl_TURN(this.m_partner, this.m_child, 0.5f, false);
		base.SB_CharaCtrl_TURN(this.m_player, this.m_child, 0.5f, false);
	}

	private void Action_21()
	{
		// The child runs from its start at (7, 11) to (9, 11).
		base.SB_CharaCtrl_RUN(this.m_child, new Vector2(9f, 11f), 0.8f, true);
	}

	private void Talk_20()
	{
		int id = 1082;
		switch (this.m_partnerId)
		{
		case 9:
			id = 1035;
			break;
		case 10:
			id = 1044;
			break;
		case 11:
			id = 1053;
			break;
		case 12:
			id = 1062;
			break;
		case 13:
			id = 1071;
			break;
		case 14:
			id = 1082;
			break;
		case 15:
			id = 1092;
			break;
		case 16:
			id = 1102;
			break;
		case 17:
			id = 1113;
			break;
		case 18:
			id = 1125;
			break;
		}
		this.SetEvenTable(id);
	}

	private void SetEndEvent()
	{
		// Both controllers loaded in SetStartData are released before the map is left; the player
		// is not released.
		this.m_child.Release();
		this.m_partner.Release();
		base.SB_SetTime(9, 0);
		base.SB_EndEventdMapData(delegate
		{
			base.SB_ResetEventCamera(false);
		});
	}
}
