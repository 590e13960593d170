/*
 * Announces an anniversary. The partner appears at home, the player answers a two-way question,
 * and one of two reply talks plays. EndEvent then records promise anniversary id 4 and leaves the
 * event map; both replies end the same way.
 */
using UnityEngine;

public class CalendarEvent_Notice_Anniversary : CalendarEvent_Common {

	private BlgCharController m_charaPartner = null;

	int m_nCharaId = 0;
	int m_nPartherEventId = 0;
	int m_nSelect = 0;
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
		
		// If the clock is not yet past 9 it is set to 9, so the notice never plays earlier than
		// that.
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

		SetScriptAction(Action_Select);
	}

	private void Talk_10() {

		int talk_id = g_db.EventEachPartner.get_A09_event00(m_nPartherEventId);

		SetEvenTable(talk_id);
	}

	private void Action_Select() {

		// The dialog callback stores the choice and queues Action_Answer, so the branch is picked
		// only after the player answers.
		SB_StartDialog(select => {

			m_nSelect = select;
			SetScriptAction(Action_Answer);

		}, "",
		           "CHOICE_WHATDAY_A1",
		           "CHOICE_WHATDAY_A2"
		);
	}

	private void Action_Answer() {

		// Index 0 gives the A1 reply and any other index gives A2.
		if(m_nSelect == 0) {
			SetScriptAction(Talk_20);
		}else{
			SetScriptAction(Talk_30);
		}

		SetScriptAction(FadeOut);
		SetScriptAction(EndEvent);
		SetScriptAction(FadeIn);
	}

	private void Talk_20() {

		int talk_id = g_db.EventEachPartner.get_A09_event00_A1(m_nPartherEventId);
		
		SetEvenTable(talk_id);
	}
	
	private void Talk_30() {

		int talk_id = g_db.EventEachPartner.get_A09_event00_A2(m_nPartherEventId);
		
		SetEvenTable(talk_id);
	}
	
	private void EndEvent() {
		
		m_charaPartner.Release();
		
		// Set whichever reply was chosen.
		EventManager.GetInstance().SetPromiseAnniversaryId(4);
		
		SB_EndEventdMapData(() => {
			SB_SetCharaEventPos(m_player, 1, 0f, 0f, -1, true);
			SB_ResetEventCamera(false);
		});
	}
}
