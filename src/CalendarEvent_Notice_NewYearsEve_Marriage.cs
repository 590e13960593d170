/*
 * Gives a married player the New Year's Eve notice with no choice. The partner talks at home, then
 * EndEvent sets the same invite flags and promise id 3 that an accepted invitation sets in
 * CalendarEvent_Notice_NewYearsEve.
 */
using UnityEngine;

public class CalendarEvent_Notice_NewYearsEve_Marriage : CalendarEvent_Common {

	private BlgCharController m_charaPartner = null;

	int m_nCharaId = 0;
	int m_nPartherEventId = 0;

	
	protected override void _Start() {
		
		SetScriptAction(FadeOut);
		SetScriptAction(SetInitialise);
	}
	
	private void SetInitialise() {
		SetScriptAction(SetStartData);
		SetScriptAction(SetEventAct);
	}
	
	private void SetStartData() {
		
		// With arg_f at 1 the character comes from arg_a; otherwise the current partner is used.
		if(arg_f != 1) {
			m_nCharaId = EventManager.GetInstance().GetPartnerID();
		}
		else {
			
			m_nCharaId = arg_a;
			
		}
		
		m_nPartherEventId = g_db.CharDefine[m_nCharaId].partherevent;
		
		// The clock is raised to 9 if it is earlier, as in the anniversary notice.
		if(!SB_CheckTimeIsOver(9)) {
			SB_SetTime(9, 0);
		}

		SB_LoadEventMapData((int)MAP_EVENT.CHARACTERHOUSE3, () => {
			
			m_charaPartner = SB_LoadChara(m_nCharaId, true);
			SB_SetCharaEventPos(m_charaPartner, (int)CHARA_EVENT.CHARACTERHOUSE3_PRAYER1, -1f, 0f, AnimationChara.RIGHT, false);
			SB_SetCharaEventPos(m_player, (int)CHARA_EVENT.CHARACTERHOUSE3_PRAYER1, 1f, 0f, AnimationChara.LEFT, false);
			
			SB_SetEventCameraMyHouse((int)CHARA_EVENT.CHARACTERHOUSE4_KEEPER);
		} );
	}
	
	private void SetEventAct() {
		SetScriptAction(FadeIn);
		
		SetScriptAction(Talk_10);
		
		SetScriptAction(FadeOut);
		SetScriptAction(EndEvent);
		SetScriptAction(FadeIn);
	}
	
	private void Talk_10() {
		
		int talk_id = g_db.EventEachPartner.get_A08_event10(m_nPartherEventId);
		
		SetEvenTable(talk_id);
	}
	
	private void EndEvent() {
		
		m_charaPartner.Release();
		
		// The flag id comes from the partner's event row, so each partner marks its own invite
		// flag.
		int flag = g_db.EventEachPartner.get_A08_invite_flag_id(m_nPartherEventId);
		EventManager.GetInstance().SetFlag(flag);
		EventManager.GetInstance().SetFlag(1572);
		EventManager.GetInstance().SetPromiseAnniversaryId(3);
		
		SB_EndEventdMapData(() => {
			SB_SetCharaEventPos(m_player, (int)CHARA_EVENT.CHARACTERHOUSE3_PRAYER1, 0f, 0f, -1, true);
			SB_ResetEventCamera(false);
		});
	}

}
