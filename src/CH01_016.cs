/*
 * Plays a story event on event map 6. It first asks a yes/no question, unless flag 1675 is already
 * set. Choosing yes uses one of item 851 and plays a short sound and map-object sequence before
 * the main scene; choosing no only clears the flag held in arg_d and ends. The main scene places
 * two hidden characters, plays dialogue, sound and effects, and sets story flags 162 and 174.
 * SetEndEvent records m_isSleep so that EndEventProcess, run after the event, puts the player to
 * sleep only when the full scene has played.
 */
using UnityEngine;

/// <summary>
/// チャプター1 (EventCHAPTER1[16])
/// </summary>
public class CH01_016 : CH01_Common
{
	/// <summary>
	/// Set only in SetEndEvent, so the cancel path leaves it false and EndEventProcess then does
	/// nothing.
	/// </summary>
	private bool m_isSleep = false;

	private BlgCharController m_heruba = null;
	private BlgCharController m_apis = null;
	/// <summary>
	/// Handle returned by SB_PlaySe(83) in Action_10, kept so that Action_11 can fade out that same
	/// sound over 2 seconds.
	/// </summary>
	private int m_nSech = 0;

	protected override void _Start()
	{
		// An arg_f of 1 takes a debug entry that places the player on map 6 and fades in before
		// the question.
		if (arg_f == 1)
		{
			SetScriptAction(Debuginit);

			SetScriptAction(FadeIn);

			SetScriptAction(SetConfirmLithography);
			return;
		}
		SetScriptAction(SetConfirmLithography);
	}

	// Debug用 スタート
	void Debuginit()
	{
		SB_EndEventdMapData(6, delegate
		{
			SB_SetChara(m_player, new Vector2(21f, 24f), 180);
		});
	}

	private void SetConfirmLithography()
	{
		// With flag 1675 set, the dialog and the item use are skipped; Talk_00 reads the same flag
		// to pick table 246 instead of 242.
		if (EventManager.GetInstance().CheckFlag(1675))
		{
			SetScriptAction(FadeOut);
			SetScriptAction(SetInitialise);
			return;
		}
		SB_StartDialogYN(delegate(int select)
		{
			switch (select)
			{
			case 0:
				SetScriptAction(SetEventUseLithography);
				break;
			case 1:
				SetScriptAction(SetEventChancel);
				break;
			}
		}, new string[]{ "UI_LIGHTHOUSE_01" });
	}

	void SetEventUseLithography()
	{
		SetScriptAction(Action_0);

		SetScriptAction(WaitTime_005);

		SetScriptAction(Action_1);

		SetScriptAction(WaitTime_01);

		SetScriptAction(Action_2);

		SetScriptAction(WaitTime_03);

		SetScriptAction(FadeOut);

		SetScriptAction(SetInitialise);
	}

	void Action_0()
	{
		SB_UseItem(851, 1);

		SB_CharaCtrl_MOTION(m_player, 63, false);
	}

	private void Action_1()
	{
		SB_PlaySe(142);

		SB_SetMapEffect(22.5f, 27.5f, 44);
	}

	private void Action_2()
	{
		SB_SetMapObjHide(20, 29);

		SB_CreateMapObj(20, 29, 34);
	}

	void SetEventChancel()
	{
		EventManager.GetInstance().ResetFlag(arg_d);
	}

	void SetInitialise()
	{
		SetScriptAction(SetStartData);

		SetScriptAction(SetEventAct);
	}

	void SetStartData()
	{
		EventManager.GetInstance().SetFlag(162);

		SB_LoadEventMapData(6, delegate
		{
			m_heruba = SB_LoadChara(31, true);
			SB_SetChara(m_heruba, new Vector2(21.8f, 27.5f), 270);
			SB_SetHide(m_heruba, true, true);

			m_apis = SB_LoadChara(32, true);
			SB_SetChara(m_apis, new Vector2(23.2f, 27.5f), 90);
			SB_SetHide(m_apis, true, true);

			SB_SetChara(m_player, new Vector2(21.5f, 24f), 180);

			SB_SetEventCamera(true, new Vector2(21f, 26f), true, true, true);
		});
	}

	void SetEventAct()
	{
		SetScriptAction(FadeIn);

		SetScriptAction(Action_00);

		SetScriptAction(Talk_00);

		SetScriptAction(Action_10);

		SetScriptAction(WaitTime_02);

		SetScriptAction(Action_11);

		SetScriptAction(WaitTime_005);

		SetScriptAction(Action_12);

		SetScriptAction(WaitTime_03);

		// SB_FlashOutEv runs before Action_13, so the BGM schedule, flag 174 and effect 80 are
		// applied after the flash, and the FadeIn that follows brings the screen back.
		SetScriptAction(SB_FlashOutEv);

		SetScriptAction(Action_13);

		SetScriptAction(WaitTime_02);

		SetScriptAction(FadeIn);

		SetScriptAction(Action_14);

		SetScriptAction(WaitTime_02);

		SetScriptAction(Talk_10);

		SetScriptAction(SB_FadeOutSleep);

		SetScriptAction(SetEndEvent);
	}

	void Action_00()
	{
		SB_CharaCtrl_WARP_CORO(m_heruba);
		SB_CharaCtrl_WARP_CORO(m_apis);
	}

	void Talk_00()
	{
		int idNo = 242;
		if (EventManager.GetInstance().CheckFlag(1675) == true)
		{
			//シジマがいない時はセリフ変更
			idNo = 246;
		}
		SetEvenTable(idNo);
	}

	void Action_10()
	{
		SB_CharaCtrl_NPC_MOTION(m_heruba, 12, false);
		SB_CharaCtrl_NPC_MOTION(m_apis, 12, false);

		m_nSech = SB_PlaySe(83);

		SB_SetMapEffect(22.5f, 27.5f, 91);
	}

	private void Action_11()
	{
		SB_FadeOutSe(m_nSech, 2.0f);
		SB_SetCameraScroll(new Vector2(22f, 34f), 2, true, true);
	}

	private void Action_12()
	{
		SB_PlaySe(131);

		SB_SetMapEffect(21.5f, 35.75f, 84, -8f);
	}

	void Action_13()
	{
		SB_SetBgmSchedule(0.5f, true);

		EventManager.GetInstance().SetFlag(174);

		SB_SetMapEffect(new Vector2(1408.5f, 2007.5f), 80, -10f);

		SB_WaitTimeEx(1);
	}

	void Action_14()
	{
		SB_PlayBgm(28, 0.5f);
	}

	void Talk_10()
	{
		SetEvenTable(249);
	}

	void SetEndEvent()
	{
		// ■ゲームオーバー時用の状態
		m_isSleep = true;

		// ■一時的に載せておいたキャラの廃棄
		m_heruba.Release();
		m_apis.Release();


		EventManager.GetInstance().ResetFlag(1904);

		SB_EndEventdMapData(8, delegate
		{
			SB_ResetEventCamera(false);
		});
	}

	public override void EndEventProcess()
	{
		if (m_isSleep)
		{
			SB_PlayerSetSleeping();
		}
	}
}
