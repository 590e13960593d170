/*
 * Plays a scene on event map 8 with the player, partner and child, and it branches three ways on
 * the partner ID. For partner 18, m_isVerze is set: the partner runs off, SetEndEvent skips
 * SB_EndEventdMapData, and EndEventProcess sets flag 1737 and names CH06_006 as the next script.
 * All other partners share a closing run off-screen. For partners other than 9, character 9 is
 * first brought in during a fade for an extra exchange. The flags are set in the map-load callback
 * and steer both SetEventAct and SetEndEvent, so that callback must have run before SetEventAct.
 */
using System;
using UnityEngine;

public class CH06_005 : CH06_Common
{
	private BlgCharController m_partner;
	private BlgCharController m_ana;
	private BlgCharController m_child;
	private int m_partnerId;
	/// <summary>
	/// Set for any partner other than 9 and 18; it marks that character 9 is loaded into m_ana and
	/// must be released at the end.
	/// </summary>
	private bool m_isnotAna;
	private bool m_isVerze;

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
			if (EventManager.GetInstance().GetFirstChildID() == 0)
			{
				SaveDataManager.GetInstance().GetSaveData().m_eventParamData.AddNPC(6);
			}
			EventManager.GetInstance().SetFlag(1918);
		}
		EventManager.GetInstance().SetChildGrowthLevel(4);
		int childId = EventManager.GetInstance().GetFirstChildID();
		base.SB_SetCharaCloth(childId, 1, false);
		base.SB_LoadEventMapData(8, delegate
		{
			// Partner 18 sets m_isVerze, partner 9 leaves both flags false, and any other ID sets
			// m_isnotAna; the two flags are never both true.
			if (this.m_partnerId == 18)
			{
				this.m_isVerze = true;
			}
			else if (this.m_partnerId != 9)
			{
				this.m_isnotAna = true;
			}
			this.m_partner = base.SB_LoadChara(this.m_partnerId, true);
			// Partner 18 starts offset -1 from event position 3 facing 200; every other partner
			// starts offset 1 facing 0.
			if (this.m_isVerze)
			{
				base.SB_SetCharaEventPos(this.m_partner, 3, -1f, 0f, 200, false);
			}
			else
			{
				base.SB_SetCharaEventPos(this.m_partner, 3, 1f, 0f, 0, false);
			}
			this.m_child = base.SB_LoadChild();
			base.SB_SetCharaEventPos(this.m_child, 8, 0f, 0f, -1, true);
			base.SB_SetCharaEffectEx(this.m_child, 65, true, false);
			base.SB_SetCharaEventPos(this.m_player, 2, 0f, 0f, -1, true);
			base.SB_SetEventCamera(true, new Vector2(17f, 10f), true, true, true);
		});
	}

	private void SetEventAct()
	{
		SetScriptAction(new Action(this.FadeIn));
		SetScriptAction(new Action(this.Action_00));
		SetScriptAction(new Action(this.Action_01));
		SetScriptAction(new Action(this.Talk_00));
		SetScriptAction(new Action(this.Action_10));
		SetScriptAction(new Action(this.Talk_10));
		// On the partner-18 route the sequence stops after the fade and SetEndEvent, and no
		// closing FadeIn is queued; the continuation comes from EndEventProcess.
		if (this.m_isVerze)
		{
			SetScriptAction(new Action(this.Action_15));
			SetScriptAction(new Action(this.WaitTime_01));
			SetScriptAction(new Action(this.SB_FadeOutMapChange));
			SetScriptAction(new Action(this.SetEndEvent));
			return;
		}
		// Character 9 is loaded between SB_FadeOutEv and FadeIn, so it is placed while the screen
		// is faded.
		if (this.m_isnotAna)
		{
			SetScriptAction(new Action(this.SB_FadeOutEv));
			SetScriptAction(new Action(this.Action_20));
			SetScriptAction(new Action(this.FadeIn));
			SetScriptAction(new Action(this.Talk_20));
		}
		SetScriptAction(new Action(this.Action_30));
		SetScriptAction(new Action(this.Action_31));
		SetScriptAction(new Action(this.WaitTime_01));
		SetScriptAction(new Action(this.SB_FadeOutEvLoadMap));
		SetScriptAction(new Action(this.SetEndEvent));
		SetScriptAction(new Action(this.FadeIn));
	}

	private void Action_00()
	{
		base.SB_CharaCtrl_SLEEP(this.m_player, 51, 3, false, false, 0);
	}

	private void Action_01()
	{
		base.SB_CharaCtrl_TURN(this.m_partner, this.m_player, 0.3f, true);
	}

	private void Talk_00()
	{
		// Partner 9 and any ID outside 9 to 18 both give 1133; partner 13, for example, gives
		// 1215.
		int id = 1133;
		switch (this.m_partnerId)
		{
		case 9:
			id = 1133;
			break;
		case 10:
			id = 1151;
			break;
		case 11:
			id = 1172;
			break;
		case 12:
			id = 1192;
			break;
		case 13:
			id = 1215;
			break;
		case 14:
			id = 1238;
			break;
		case 15:
			id = 1263;
			break;
		case 16:
			id = 1288;
			break;
		case 17:
			id = 1313;
			break;
		case 18:
			id = 1335;
			break;
		}
		this.SetEvenTable(id);
	}

	private void Action_10()
	{
		base.SB_CharaCtrl_TURN(this.m_partner, this.m_child, 0.3f, false);
		base.SB_CharaCtrl_TURN(this.m_player, this.m_child, 0.3f, true);
	}

	private void Action_15()
	{
		base.SB_CharaCtrl_RUN(this.m_partner, new Vector2(16f, 2f), 6f, false);
	}

	private void Talk_10()
	{
		int id = 1136;
		switch (this.m_partnerId)
		{
		case 9:
			id = 1136;
			break;
		case 10:
			id = 1154;
			break;
		case 11:
			id = 1175;
			break;
		case 12:
			id = 1195;
			break;
		case 13:
			id = 1218;
			break;
		case 14:
			id = 1241;
			break;
		case 15:
			id = 1266;
			break;
		case 16:
			id = 1291;
			break;
		case 17:
			id = 1316;
			break;
		case 18:
			id = 1338;
			break;
		}
		this.SetEvenTable(id);
	}

	private void Action_20()
	{
		// Character 9 is placed at (19, 7.5) facing 160; it exists only on the m_isnotAna route.
		this.m_ana = base.SB_LoadChara(9, true);
		base.SB_SetChara(this.m_ana, new Vector2(19f, 7.5f), 160);
	}

	private void Talk_20()
	{
		// Talk_20 is only reached for partners 10 to 17, because 9 and 18 never queue it; the
		// default 1161 equals the case for 10.
		int id = 1161;
		switch (this.m_partnerId)
		{
		case 10:
			id = 1161;
			break;
		case 11:
			id = 1181;
			break;
		case 12:
			id = 1203;
			break;
		case 13:
			id = 1227;
			break;
		case 14:
			id = 1250;
			break;
		case 15:
			id = 1275;
			break;
		case 16:
			id = 1300;
			break;
		case 17:
			id = 1324;
			break;
		}
		this.SetEvenTable(id);
	}

	private void Action_30()
	{
		// The player runs to (16, 10) and then on to (16, 2); Action_15 sends the partner to the
		// same (16, 2) on the partner-18 route.
		base.SB_CharaCtrl_RUN(this.m_player, new Vector2(16f, 10f), 6f, true);
	}

	private void Action_31()
	{
		base.SB_CharaCtrl_RUN(this.m_player, new Vector2(16f, 2f), 6f, false);
	}

	private void SetEndEvent()
	{
		this.m_partner.Release();
		this.m_child.Release();
		// m_ana is loaded only when m_isnotAna is set, so its release is guarded by the same flag.
		if (this.m_isnotAna)
		{
			this.m_ana.Release();
		}
		base.SB_SetTime(9, 0);
		// On the partner-18 route the event map is not left and flag 1889 is not set, which leaves
		// the transition to CH06_006.
		if (!this.m_isVerze)
		{
			EventManager.GetInstance().SetFlag(1889);
			base.SB_EndEventdMapData(2, delegate
			{
				// The player returns to (15, 27) on map 2, the same spot where CH06_006 ends.
				base.SB_SetChara(this.m_player, new Vector2(15f, 27f), 0);
				base.SB_ResetEventCamera(false);
			});
		}
	}

	public override void EndEventProcess()
	{
		// Only the partner-18 route sets flag 1737 and names CH06_006 as the follow-up script.
		if (this.m_isVerze)
		{
			EventManager.GetInstance().SetFlag(1737);
			base.SetAfterScript("CH06_006");
		}
	}
}
