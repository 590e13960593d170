/*
 * Stages the New Year's Eve date at home. SetStartData loads the partner and places both
 * characters. SetEventAct then queues two talks around a fade in which Action_10 lays out
 * decorations, followed by an emotion beat, a sleep fade-out and cleanup. The marriage state is
 * decided once in SetStartData and chooses both talk lines and the closing emotion. Action_10
 * keeps its sprites in fields so that EndEvent can release them, and EndEventProcess leaves the
 * player asleep after the scene.
 */
using UnityEngine;

public class CalendarEvent_NewYearsEve : CalendarEvent_Common {

	/// <summary>
	/// Loaded in SetStartData's map callback and released in EndEvent.
	/// </summary>
	private BlgCharController m_charaPartner = null;

	int m_nCharaId = 0;
	int m_nPartherEventId = 0;
	/// <summary>
	/// Set to 1 when married and 0 otherwise; both talk lookups and Action_12 read it.
	/// </summary>
	int m_IsMarriage = 0;

	/// <summary>
	/// Decoration sprites from Action_10. Layouts 0 and 1 fill only slots 1 to 7, so slots 8 and 9
	/// stay null for them.
	/// </summary>
	BlgSprite m_iteam1 = null;
	BlgSprite m_iteam2 = null;
	BlgSprite m_iteam3 = null;
	BlgSprite m_iteam4 = null;
	BlgSprite m_iteam5 = null;
	BlgSprite m_iteam6 = null;
	BlgSprite m_iteam7 = null;
	BlgSprite m_iteam8 = null;
	BlgSprite m_iteam9 = null;

	protected override void _Start() {
		SetScriptAction(SB_FadeOutMapChange);

		SetScriptAction(SetInitialise);
	}
	
	private void SetInitialise() {

		SetScriptAction(SetStartData);

		SetScriptAction(SetEventAct);
	}
	
	private void SetStartData() {

		m_nCharaId = arg_a;

		// When arg_f is 1 the caller supplies the marriage state in arg_e. Otherwise it comes from
		// the EventManager, and an unmarried player keeps the default 0.
		if(arg_f != 1) {
			if(EventManager.GetInstance().CheckMarriage()) {
				m_IsMarriage = 1;
			}
		} else {
			m_IsMarriage = arg_e;
		}
		m_nPartherEventId = arg_c;

		SB_LoadEventMapData((int)MAP_EVENT.CHARACTERHOUSE3, () => {
			m_charaPartner = SB_LoadChara(m_nCharaId, true);
			SB_SetCharaEventPos(m_charaPartner, (int)CHARA_EVENT.CHARACTERHOUSE3_PRAYER1, -1f, 0f, AnimationChara.RIGHT, true);
			SB_SetCharaEventPos(m_player, (int)CHARA_EVENT.CHARACTERHOUSE3_PRAYER1, 1f, 0f, AnimationChara.LEFT, true);

			SB_SetEventCameraMyHouse((int)CHARA_EVENT.CHARACTERHOUSE4_KEEPER);
			
			SB_ChangeBgm(27);
		} );
	}
	
	private void SetEventAct() {
		SetScriptAction(FadeIn);
		SetScriptAction(Talk_10);

		SetScriptAction(FadeOut);

		SetScriptAction(Action_10);

		SetScriptAction(WaitTime_01);

		SetScriptAction(FadeIn);
		SetScriptAction(Talk_20);
		SetScriptAction(Action_12);
		SetScriptAction(WaitTime_02);

		SetScriptAction(SB_FadeOutSleep);

		SetScriptAction(EndEvent);
	}

	private void Talk_10() {

		// The talk id comes from a per-partner table keyed by partner event id and marriage state,
		// so married and unmarried players get different lines.
		int talk_id = g_db.EventEachPartner.get_newYearsEve_event20(m_nPartherEventId, m_IsMarriage);

		SetEvenTable(talk_id);
	}

	//演出.
	private void Action_10() {
		//キャラの配置.
		SB_SetCharaEventPos(m_player, 10, 0f, 0f, -1, true);
		SB_SetCharaEventPos(m_charaPartner, 11, 0f, 0f, -1, true);

		//アイテムの配置.
		switch (EventManager.GetInstance().GetFlagValue(183)) {
		case 0:
			//相手男性.
			m_iteam1 = SB_CreateMapSpriteItem(663, new Vector2(8.5f, 4.4f), 0.3f, -7, false);
			m_iteam2 = SB_CreateMapSpriteItem(646, new Vector2(8f, 4.2f), 0.3f, -7, false);
			m_iteam3 = SB_CreateMapSpriteItem(693, new Vector2(7.5f, 4.4f), 0.3f, -7, false);
			m_iteam4 = SB_CreateMapSpriteItem(687, new Vector2(8.7f, 4f), 0.3f, -7, false);
			m_iteam5 = SB_CreateMapSpriteItem(691, new Vector2(7.3f, 4f), 0.3f, -7, false);
			m_iteam6 = SB_CreateMapSpriteItem(677, new Vector2(8.2f, 3.6f), 0.2f, -6, false);
			m_iteam7 = SB_CreateMapSpriteItem(677, new Vector2(7.8f, 3.6f), 0.2f, -6, false);
			break;
		case 1:
			//相手女性.
			m_iteam1 = SB_CreateMapSpriteItem(663, new Vector2(9.5f, 4.9f), 0.3f, -7, false);
			m_iteam2 = SB_CreateMapSpriteItem(631, new Vector2(9f, 4.65f), 0.3f, -7, false);
			m_iteam3 = SB_CreateMapSpriteItem(653, new Vector2(8.5f, 4.9f), 0.3f, -7, false);
			m_iteam4 = SB_CreateMapSpriteItem(687, new Vector2(9.7f, 4.5f), 0.3f, -6, false);
			m_iteam5 = SB_CreateMapSpriteItem(691, new Vector2(8.3f, 4.5f), 0.3f, -6, false);
			m_iteam6 = SB_CreateMapSpriteItem(679, new Vector2(9.2f, 4.1f), 0.2f, -5, false);
			m_iteam7 = SB_CreateMapSpriteItem(679, new Vector2(8.8f, 4.1f), 0.2f, -5, false);
			break;
		// This layout uses all nine slots, at its own map coordinates and scales.
		case 2:
			m_iteam1 = SB_CreateMapSpriteItem(665, new Vector2(11.7f, 8.6f), 0.33f, -7, false);
			m_iteam2 = SB_CreateMapSpriteItem(667, new Vector2(11f, 8.2f), 0.4f, -7, false);
			m_iteam3 = SB_CreateMapSpriteItem(655, new Vector2(10.3f, 8.6f), 0.35f, -7, false);
			m_iteam4 = SB_CreateMapSpriteItem(689, new Vector2(11.7f, 8.0f), 0.33f, -6, false);
			m_iteam5 = SB_CreateMapSpriteItem(657, new Vector2(10.3f, 8.0f), 0.3f, -6, false);
			m_iteam8 = SB_CreateMapSpriteItem(601, new Vector2(11f, 8.7f), 0.33f, -6, false);
			m_iteam9 = SB_CreateMapSpriteItem(669, new Vector2(11f, 7.7f), 0.25f, -6, false);
			m_iteam6 = SB_CreateMapSpriteItem(681, new Vector2(12.2f, 8.6f), 0.2f, -5, false);
			m_iteam7 = SB_CreateMapSpriteItem(681, new Vector2(9.8f, 7.6f), 0.2f, -5, false);
			break;
		}

		SB_SetEventCameraMyHouse(14);
	}

	private void Talk_20() {

		int talk_id = g_db.EventEachPartner.get_newYearsEve_event21(m_nPartherEventId, m_IsMarriage);

		SetEvenTable(talk_id);
	}

	//演出.
	private void Action_12() {

		// Married players (1) get emotion 6 and everyone else gets 12; both characters show the
		// same one.
		int emo = 6;
		if(m_IsMarriage == 0) {
			emo = 12;
		}

		SB_SetEmotion(m_charaPartner, emo, false);
		SB_SetEmotion(m_player, emo, true);
	}

	private void EndEvent() {

		// Sprites are released before favor is added and the map is left. The camera is reset only
		// once the event map has been unloaded.
		m_charaPartner.Release();
		//アイテム.
		SB_ReleaseMapSprite(m_iteam1);
		SB_ReleaseMapSprite(m_iteam2);
		SB_ReleaseMapSprite(m_iteam3);
		SB_ReleaseMapSprite(m_iteam4);
		SB_ReleaseMapSprite(m_iteam5);
		SB_ReleaseMapSprite(m_iteam6);
		SB_ReleaseMapSprite(m_iteam7);
		SB_ReleaseMapSprite(m_iteam8);
		SB_ReleaseMapSprite(m_iteam9);

		// Every completed date raises the partner's favor by 30.
		SB_AddHavorable(m_nCharaId, DBaccessor.COMMONDEF.COMMONDEF_AFFECTION_newyearseve);

		SB_EndEventdMapData(() => {
			SB_ResetEventCamera(false);
		});
	}

	public override void EndEventProcess() {

		// Runs after the SB_FadeOutSleep step, so the player is sleeping when control returns.
		SB_PlayerSetSleeping();
	}

}
