/*
 * Continues the story for every partner. Unless the partner is 18, it first shows a talk with
 * character 18 on event map 21, then switches to event map 8, where the player, partner, child and
 * characters 18, 17 and 12 gather for partner-specific dialogue. A partner-18 player arrives here
 * chained from CH06_005 and goes straight to map 8. m_isVerze, m_isCanon and m_isLucy record
 * whether the partner is 18, 17 or 12. Every load and release of those three characters is gated
 * by these flags, so the partner is never loaded twice.
 */
using System;
using UnityEngine;

public class CH06_006 : CH06_Common
{
	private BlgCharController m_verze;
	private BlgCharController m_canon;
	private BlgCharController m_lucy;
	private BlgCharController m_child;
	private BlgCharController m_partner;
	private int m_partnerId;
	private bool m_isVerze;
	private bool m_isCanon;
	private bool m_isLucy;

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
		if (this.arg_f != 1)
		{
			this.m_partnerId = EventManager.GetInstance().GetPartnerID();
		}
		else
		{
			this.m_partnerId = this.arg_c;
			EventManager.GetInstance().SetFlagValue(183, 2);
			EventManager.GetInstance().SetFlag(160);
			// Without a child, one is added with AddNPC(6) and its growth level and clothing are
			// set here; unlike CH06_005, these steps are skipped when a child already exists.
			if (EventManager.GetInstance().GetFirstChildID() == 0)
			{
				SaveDataManager.GetInstance().GetSaveData().m_eventParamData.AddNPC(6);
				EventManager.GetInstance().SetChildGrowthLevel(4);
				int childId = EventManager.GetInstance().GetFirstChildID();
				base.SB_SetCharaCloth(childId, 1, false);
			}
			EventManager.GetInstance().SetFlag(1918);
		}
		if (this.m_partnerId == 18)
		{
			this.m_isVerze = true;
		}
		else if (this.m_partnerId == 17)
		{
			this.m_isCanon = true;
		}
		else if (this.m_partnerId == 12)
		{
			this.m_isLucy = true;
		}
		// A partner-18 run loads no map here, so the first map change in SetEventAct goes straight
		// to map 8.
		if (!this.m_isVerze)
		{
			base.SB_LoadEventMapData(21, delegate
			{
				this.m_verze = base.SB_LoadChara(18, true);
				base.SB_SetChara(this.m_verze, new Vector2(4f, 6f), 0);
				base.SB_SetChara(this.m_player, new Vector2(4f, 4f), 180);
				base.SB_SetEventCamera(true, new Vector2(4f, 6f), true, true, true);
			});
		}
	}

	private void SetEventAct()
	{
		// Talk_00 on map 21 plays only when the partner is not 18.
		if (!this.m_isVerze)
		{
			SetScriptAction(new Action(this.FadeIn));
			SetScriptAction(new Action(this.Talk_00));
		}
		SetScriptAction(new Action(this.SB_FadeOutMapChange));
		SetScriptAction(new Action(this.MapJump_10));
		SetScriptAction(new Action(this.FadeIn));
		SetScriptAction(new Action(this.Talk_10));
		SetScriptAction(new Action(this.Action_20));
		SetScriptAction(new Action(this.Action_21));
		SetScriptAction(new Action(this.WaitTime_01));
		SetScriptAction(new Action(this.SB_FadeOutEvLoadMap));
		SetScriptAction(new Action(this.SetEndEvent));
		SetScriptAction(new Action(this.FadeIn));
	}

	private void Talk_00()
	{
		this.SetEvenTable(1348);
	}

	private void MapJump_10()
	{
		// Character 18 placed on map 21 is released before map 8 loads, then loaded again at its
		// map 8 spot (19, 7.5).
		if (!this.m_isVerze)
		{
			this.m_verze.Release();
		}
		base.SB_LoadEventMapData(8, delegate
		{
			if (!this.m_isVerze)
			{
				this.m_verze = base.SB_LoadChara(18, true);
				base.SB_SetChara(this.m_verze, new Vector2(19f, 7.5f), 160);
			}
			// Characters 17 and 12 are skipped when they are the partner, because the partner is
			// loaded separately below using m_partnerId.
			if (!this.m_isCanon)
			{
				this.m_canon = base.SB_LoadChara(17, true);
				base.SB_SetChara(this.m_canon, new Vector2(16f, 9f), 290);
			}
			if (!this.m_isLucy)
			{
				this.m_lucy = base.SB_LoadChara(12, true);
				base.SB_SetChara(this.m_lucy, new Vector2(16f, 7.5f), 240);
			}
			this.m_child = base.SB_LoadChild();
			base.SB_SetCharaEventPos(this.m_child, 8, 0f, 0f, -1, true);
			base.SB_SetCharaEffectEx(this.m_child, 65, true, false);
			this.m_partner = base.SB_LoadChara(this.m_partnerId, true);
			base.SB_SetChara(this.m_partner, new Vector2(19f, 10f), 45);
			base.SB_SetChara(this.m_player, new Vector2(18f, 10f), 0);
			base.SB_SetEventCamera(true, new Vector2(17f, 10f), true, true, true);
			base.SB_PlayBgm(14, 0f);
		});
	}

	private void Talk_10()
	{
		// The default 1352 equals the case for partner 9; partner 15, for example, gives 1483.
		int id = 1352;
		switch (this.m_partnerId)
		{
		case 9:
			id = 1352;
			break;
		case 10:
			id = 1374;
			break;
		case 11:
			id = 1396;
			break;
		case 12:
			id = 1418;
			break;
		case 13:
			id = 1439;
			break;
		case 14:
			id = 1461;
			break;
		case 15:
			id = 1483;
			break;
		case 16:
			id = 1505;
			break;
		case 17:
			id = 1527;
			break;
		case 18:
			id = 1546;
			break;
		}
		this.SetEvenTable(id);
	}

	private void Action_20()
	{
		// The player runs to (15, 10) and then to (16, 2) before the screen fades out.
		base.SB_CharaCtrl_RUN(this.m_player, new Vector2(15f, 10f), 6f, true);
	}

	private void Action_21()
	{
		base.SB_CharaCtrl_RUN(this.m_player, new Vector2(16f, 2f), 6f, false);
	}

	private void SetEndEvent()
	{
		// These releases mirror the load conditions in MapJump_10, so only controllers that were
		// loaded are released.
		if (!this.m_isVerze)
		{
			this.m_verze.Release();
		}
		if (!this.m_isCanon)
		{
			this.m_canon.Release();
		}
		if (!this.m_isLucy)
		{
			this.m_lucy.Release();
		}
		this.m_child.Release();
		this.m_partner.Release();
		// The scene ends on map 2 at (15, 27), the same spot as the non-18 ending of CH06_005.
		base.SB_EndEventdMapData(2, delegate
		{
			base.SB_SetChara(this.m_player, new Vector2(15f, 27f), 0);
			base.SB_ResetEventCamera(false);
		});
	}
}
