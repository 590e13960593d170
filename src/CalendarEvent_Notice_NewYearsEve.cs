/*
 * Invites the player to New Year's Eve. SortCharaList gathers candidate partners ordered by favor,
 * SetInitialise stages the top one, and the player accepts or declines. Accepting sets the invite
 * flags and promise id 3. Declining drops that candidate and runs SetInitialise again for the next
 * one, until the list is empty. m_charaList is the only state carried from one round to the next.
 */
using UnityEngine;
using System.Collections.Generic;

public class CalendarEvent_Notice_NewYearsEve : CalendarEvent_Common {
	
	private BlgCharController m_charaPartner = null;
	
	int m_nCharaId = 0;
	int m_nPartherEventId = 0;
	/// <summary>
	/// True when SortCharaList found at least one candidate.
	/// </summary>
	bool m_isLover = false;
	/// <summary>
	/// Chooses between the warp entrance and the fade entrance; recomputed for each candidate.
	/// </summary>
	bool m_isWis = true;
	
	/// <summary>
	/// Pairs each character id with its favor, highest favor first once sorted.
	/// </summary>
	List<KeyValuePair<int,int>> m_charaList = new List<KeyValuePair<int, int>>();
	
	protected override void _Start() {

		SetScriptAction(FadeOut);
		SetScriptAction(SortCharaList);
		SetScriptAction(SetInitialise);
	}

	int CompareKeyValuePair(KeyValuePair<int, int> x, KeyValuePair<int, int> y)
	{
		// Sorts by favor, highest first. With x at 250 and y at 300 the result is 50, so y comes
		// first.
		return y.Value - x.Value;
	}

	private void SortCharaList() {
		
		// When arg_f is not 1, a character qualifies only if marked marriage 1, of the opposite
		// sex to the player and at 200 favor or more. When it is 1, arg_a is the only candidate
		// whatever its favor.
		if(arg_f != 1) {
			int sex = SaveDataManager.GetInstance().GetSaveData().m_userData.m_sex;
			for (int i = 0; i < g_db.CharDefine.GetSize(); i++) {
				if (g_db.CharDefine[i].marriage == 1) {
					CharDefine charaDefine = CharDefineManager.GetInstance().GetCharDefine(i);
					if (sex == charaDefine.sex) {
						
					} else {
						NpcParamData data = SaveDataManager.GetInstance().GetSaveData().m_eventParamData.GetParam_byCharaId(i);
						if (data != null) {
							if (data.m_havorable >= 200) {
								m_charaList.Add(new KeyValuePair<int, int>(i, data.m_havorable));
							}
						}
					}
				}
			}
		} else {

			int charaId = arg_a;
			NpcParamData data = SaveDataManager.GetInstance().GetSaveData().m_eventParamData.GetParam_byCharaId(charaId);
			m_charaList.Add(new KeyValuePair<int, int>(charaId, data.m_havorable));
		}
		
		if(m_charaList.Count > 0) {
			m_charaList.Sort(CompareKeyValuePair);
			m_isLover = true;
		} else {
			m_isLover = false;
		}
	}

	private void SetInitialise() {
		if(m_isLover) {
			SetScriptAction(SetStartData);
			SetScriptAction(SetEventAct);
		} else {
			// With no candidate the player is placed and the screen fades back in, and no event
			// map is loaded.
			SB_SetCharaEventPos(m_player, 3, 0f, 0f, -1, true);
			SetScriptAction(FadeIn);
		}
	}

	private void SetStartData() {

		// Always the head of the list. Action_EndCome_Cancel removes it, so the next round takes
		// the next candidate.
		m_nCharaId = m_charaList[0].Key;
		m_nPartherEventId = g_db.CharDefine[m_nCharaId].partherevent;
		
		// Characters 17, 12 and 18 enter hidden and warp in; all others are placed during a fade.
		if(m_nCharaId == 17 || m_nCharaId == 12 || m_nCharaId == 18) {
			m_isWis = true;
		} else {
			m_isWis = false;
		}
		
		SB_LoadEventMapData(8, () => {
			
			// Only the player is placed here. Action_10 loads the partner later so that the
			// entrance can be staged.
			SB_SetCharaEventPos(m_player, 1, 1f, 0f, AnimationChara.BACK, true);
			
			SB_SetEventCameraMyHouse(13);
		} );
	}
	
	private void SetEventAct() {
		
		SetScriptAction(FadeIn);

		SetScriptAction(WaitTime_01);

		SetScriptAction(Action_00);

		SetScriptAction(WaitTime_005);

		SetScriptAction(Action_01);

		SetScriptAction(WaitTime_005);

		// Non-warp candidates appear behind a fade-out, and the player is turned left to face
		// them.
		if(!m_isWis) {

			SetScriptAction(FadeOut);
			SetScriptAction(Action_10);
			SetScriptAction(WaitTime_005);
			SetScriptAction(FadeIn);
		} else {

			SetScriptAction(Action_10);
			SetScriptAction(Action_11);
			SetScriptAction(Action_12);
		}
		
		SetScriptAction(Talk_10);
		
		SetScriptAction(Action_Select);
	}

	private void Action_00() {
		SeManager.GetInstance().PlayTBT(85, false, 1.0f);
	}

	private void Action_01() {
		SB_SetEmotion(m_player, 2, true);
		SB_CharaCtrl_TURN(m_player, 0f, 0.5f, true, true);
		
	}

	private void Action_10() {
		m_charaPartner = SB_LoadChara(m_nCharaId, true);
		SB_SetCharaEventPos(m_charaPartner, 1, -1f, 0f, -90, true);

		if(m_isWis) {
			// Stays hidden until the warp in Action_11 shows the partner.
			SB_SetHide(m_charaPartner, true);
		} else {
			SB_SetCharaEventPos(m_player, 1, 1f, 0f, AnimationChara.LEFT, true);
		}
	}

	private void Action_11() {
		SB_CharaCtrl_WARP_WIZ(m_charaPartner, true);
	}

	private void Action_12() {
		SB_CharaCtrl_TURN(m_player, m_charaPartner, 0.4f);
	}
	
	private void Talk_10() {
		
		int talk_id = g_db.EventEachPartner.get_A08_event00(m_nPartherEventId);
		
		SetEvenTable(talk_id);
	}

	private void Action_Select() {
		
		SB_StartDialog(select => {
			
			// Only indexes 0 and 1 queue a follow-up.
			switch(select) {
			case 0:
				SetScriptAction(Action_Accept);
				break;
			case 1:
				SetScriptAction(Action_Cancel);
				break;
			}
		}, "",
		           "CHOICE_INVITED_A1", 
		           "CHOICE_INVITED_A2"
		           );
	}
	
	private void Action_Accept() {
		
		SetScriptAction(Talk_20);
		
		SetScriptAction(FadeOut);
		SetScriptAction(Action_EndCome_Accept);
		SetScriptAction(FadeIn);
	}

	private void Talk_20() {

		int talk_id = g_db.EventEachPartner.get_A08_event00_A1(m_nPartherEventId);

		SetEvenTable(talk_id);
	}
	
	private void Action_EndCome_Accept() {
		
		m_charaPartner.Release();
		// Accepting clears the whole list, so no other candidate is asked.
		m_charaList.Clear();

		// This per-partner invite flag is what CalendarEvent_PromiseTime_Date scans for when the
		// invite type is 3.
		int flag = g_db.EventEachPartner.get_A08_invite_flag_id(m_nPartherEventId);
		EventManager.GetInstance().SetFlag(flag);
		EventManager.GetInstance().SetFlag(1572);
		EventManager.GetInstance().SetPromiseAnniversaryId(3);
		
		SB_EndEventdMapData(() => {
			SB_SetCharaEventPos(m_player, 1, 0f, 0f, AnimationChara.FRONT, true);
			SB_ResetEventCamera(false);
		});
	}
	
	private void Action_Cancel() {

		SetScriptAction(Talk_30);
		
		SetScriptAction(FadeOut);
		SetScriptAction(Action_EndCome_Cancel);
	}

	private void Talk_30() {
		
		int talk_id = g_db.EventEachPartner.get_A08_event00_A2(m_nPartherEventId);
		
		SetEvenTable(talk_id);
	}

	private void Action_EndCome_Cancel() {
		
		m_charaPartner.Release();
		// The declined candidate drops out. If any remain, the whole staging repeats with the
		// next-highest favor.
		m_charaList.RemoveAt(0);

		if(m_charaList.Count > 0) {
			SetScriptAction(SetInitialise);
		} else {
			SB_EndEventdMapData(() => {
				SB_SetCharaEventPos(m_player, 1, 0f, 0f, AnimationChara.FRONT, true);
				SB_ResetEventCamera(false);
			});
			SetScriptAction(FadeIn);
		}
	}
}
