/*
 * Starts a promised date. Talk_00 settles the invite type and the opening line. SetStartData
 * resolves the partner and, for types 0 to 2, stages them at home along with any child.
 * EndEventProcess passes the results on through SetArg and SetAfterScript to the matching date
 * scene. m_nInviteType and m_IsStartEvent carry these decisions from step to step.
 */
using UnityEngine;

public class CalendarEvent_PromiseTime_Date : CalendarEvent_Common {

	private BlgCharController	m_charaPartner = null;
	private BlgCharController 	m_child = null;
	
	int m_nInviteType = 0;
	
	int m_nCharaId = 0;
	int m_nPartherEventId = 0;
	
	/// <summary>
	/// Set only for types 0 to 2; types 3 and 4 skip the home scene and its releases.
	/// </summary>
	bool m_IsStartEvent = false;
	
	bool m_isChild = false;

	private BlgCharController m_heruba = null;

	protected override void _Start() {

		// When arg_e is 1 the screen fades in before the opening talk.
		if(arg_e == 1) {
			SetScriptAction(FadeIn);
		}

		SetScriptAction(Talk_00);
		SetScriptAction(FadeOut);
		SetScriptAction(SetInitialise);
	}

	private void Talk_00() {

		int talk_id = 299;
		if (arg_f != 1) {
			
			m_nInviteType = arg_d;
			
			// When arg_f is not 1, any type other than 3 is replaced by the date_type of the
			// AnniversaryInfo row chosen by the value of flag 1647.
			if(m_nInviteType != 3) {
				int festival_flag = EventManager.GetInstance().GetFlagValue(1647);
				m_nInviteType = g_db.AnniversaryInfo[festival_flag].date_type;
			}
		} else {
			m_nInviteType = arg_d;
		}

		// An unknown type keeps talk 299 and leaves m_IsStartEvent false.
		switch (m_nInviteType) {
		case 0:
			talk_id = 299;
			m_IsStartEvent = true;
			break;
		case 1:
			talk_id = 668;
			m_IsStartEvent = true;
			break;
		case 2:
			talk_id = 1022;
			m_IsStartEvent = true;
			break;
		case 3:
			talk_id = 1427;
			break;
		case 4:
			talk_id = 1699;			
			break;
		}

		SB_ResetHotSpringMode();

		SetEvenTable(talk_id);
	}
	
	private void SetInitialise() {
		
		SetScriptAction(SetStartData);
		
		SetScriptAction(SetEventAct);
	}
	
	private void SetStartData() {

		if(arg_f != 1) {

			m_nCharaId = EventManager.GetInstance().GetPartnerID();

			// Married players and type 4 use the partner's own event id. Otherwise partner event
			// ids 0 to 10 are scanned for the first whose invite flag is set, skipping zero flag
			// ids.
			if(EventManager.GetInstance().CheckMarriage() || m_nInviteType == 4) {
				m_nPartherEventId = g_db.CharDefine[m_nCharaId].partherevent;
			} else {
				for(int i = 0; i < 11; ++i) {
					int flag = 0;
					if(m_nInviteType != 3) {
						flag = g_db.EventEachPartner.get_invitefestival_invite_flag_id(i, m_nInviteType);
					} else {
						flag = g_db.EventEachPartner.get_A08_invite_flag_id(i);
					}

					if(flag == 0) {
						continue;
					}
					
					if (EventManager.GetInstance().CheckFlag(flag)) {
						// The matching row's charId replaces the partner. If nothing matches,
						// m_nPartherEventId stays 0.
						m_nCharaId = g_db.EventEachPartner[i].charId;
						m_nPartherEventId = i;
						break;
					}
				}
			}
		} else {
			m_nCharaId = arg_a;
			m_nPartherEventId = g_db.CharDefine[m_nCharaId].partherevent;
		}

		if(EventManager.GetInstance().GetFirstChildID() != 0) {
			m_isChild = true;
		}

		if(m_IsStartEvent) {
			SB_LoadEventMapData((int)MAP_EVENT.CHARACTERHOUSE3, () => {
				m_charaPartner = SB_LoadChara(m_nCharaId, true);
				SB_SetCharaEventPos(m_charaPartner, (int)CHARA_EVENT.CHARACTERHOUSE3_PRAYER1, -1f, 0f, AnimationChara.RIGHT, true);
				SB_SetCharaEventPos(m_player, (int)CHARA_EVENT.CHARACTERHOUSE3_PRAYER1, 1f, 0f, AnimationChara.LEFT, true);

				if(m_isChild) {

					int child = 6;
					// Growth level 0 puts the child at slot 6, and levels 1 or 2 at slot 7. Levels
					// 3 and 4 show no child and clear m_isChild, so EndEventProcess does not
					// release one.
					switch(EventManager.GetInstance().GetChildGrowthLevel()) {
					case 0:
						child = 6;
						break;
					case 1:
					case 2:
						child = 7;
						break;
					case 3:
					case 4:
						m_isChild = false;
						break;
					}

					if(m_isChild) {
						m_child = SB_LoadChild();
						SB_SetCharaEventPos(m_child, child, 0f, 0f, -1, true);
					}
				}

				SB_SetEventCameraMyHouse((int)CHARA_EVENT.CHARACTERHOUSE4_KEEPER);
			});
		}
	}
	
	private void SetEventAct() {

		if(m_IsStartEvent) {
			SetScriptAction(FadeIn);
			
			SetScriptAction(Talk_10);
			
			SetScriptAction(FadeOut);

			if(m_isChild) {

				SetScriptAction(FadeOut);
				
				SetScriptAction(SetHelp);

				SetScriptAction(FadeIn);

				SetScriptAction(Action_00);
				SetScriptAction(Action_01);
				
				SetScriptAction(Talk_00_01);
				
				SetScriptAction(FadeOut);
				
				SetScriptAction(EndHelp);
			}
		}
	}
	
	private void Talk_10() {
		
		int talk_id = g_db.EventEachPartner.get_date_start(m_nPartherEventId, m_nInviteType);
		
		SetEvenTable(talk_id);
	}

	private void SetHelp() {


		// Character 31 is placed hidden beside the player and warps in with Action_00, after which
		// Action_01 turns the player toward it.
		m_heruba = SB_LoadChara(31, true);

		SB_SetChara(m_heruba, new Vector2(16f, 7f), -90);
		SB_SetHide(m_heruba, true);
		SB_SetChara(m_player, new Vector2(18.8f, 7f), AnimationChara.BACK);


		SB_SetEventCamera(true, new Vector2(19f, 8f));
	}

	private void Action_00() {
		SB_CharaCtrl_WARP_CORO(m_heruba, true);
	}

	private void Action_01() {
		SB_CharaCtrl_TURN(m_player, m_heruba);
	}

	private void Talk_00_01() {
		SetEvenTable(321);
	}

	private void EndHelp() {
		m_heruba.Release();
	}

	public override void EndEventProcess() {
		if(m_IsStartEvent) {
			m_charaPartner.Release();
			if(m_isChild) {
				m_child.Release();
			}
		}
			
		// SetArg receives the resolved character, partner event id and invite type, together with
		// the incoming arg_e and arg_f, for the next script.
		SetArg(m_nCharaId, 0, m_nPartherEventId, m_nInviteType, arg_e, arg_f);
		
		string nextScript = string.Empty;
		// Each type maps to one date scene; an unknown type passes an empty name.
		switch (m_nInviteType) {
		case 0:
			nextScript = "CalendarEvent_FireWork";
			break;
		case 1:
			nextScript = "CalendarEvent_StaryNight";
			break;
		case 2:
			nextScript = "CalendarEvent_Moon";
			break;
		case 3:
			nextScript = "CalendarEvent_NewYearsEve";
			break;
		case 4:
			nextScript = "CalendarEvent_Anniversary";
			break;
		}

		SetAfterScript(nextScript);
	}
}
