/*
 * Shows a one-off festival notice. The character from arg_a is placed at home and the talk given
 * by arg_c plays. Everything is then unloaded without changing any flag or favor.
 */
using UnityEngine;

public class CalendarEvent_Notice_Festival : CalendarEvent_Common {
	
	private BlgCharController m_Chara = null;

	int m_nCharaId = 0;

	
	protected override void _Start() {
		
		SetScriptAction(FadeOut);
		SetScriptAction(SetInitialise);
	}
	
	private void SetInitialise() {
		SetScriptAction(SetStartData);
		SetScriptAction(SetEventAct);
	}

	private void SetStartData() {
		
		m_nCharaId = arg_a;
		
		SB_LoadEventMapData(8, () => {
			m_Chara = SB_LoadChara(m_nCharaId, true);
			SB_SetCharaEventPos(m_Chara, 1, -1f, 0f, AnimationChara.RIGHT, false);
			SB_SetCharaEventPos(m_player, 1, 1f, 0f, AnimationChara.LEFT, false);
			SB_SetEventCameraMyHouse(13);
		} );
	}

	private void SetEventAct() {
		
		SetScriptAction(FadeIn);
		
		SetScriptAction(Talk_00);
		
		SetScriptAction(FadeOut);
		SetScriptAction(EndEvent);
		SetScriptAction(FadeIn);
	}

	private void Talk_00() {
		
		// arg_c is used directly as the talk id, with no per-partner lookup.
		SetEvenTable(arg_c);
	}

	private void EndEvent() {
		
		m_Chara.Release();

		SB_EndEventdMapData(() => {
			SB_ResetEventCamera(false);
		});
	}
}
