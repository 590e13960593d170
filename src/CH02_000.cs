/*
 * Plays the chapter 2 opening on event map 3. The camera tours the town through a chain of fades,
 * then satomi and naoko, hidden until then, walk up to the player for three dialogue tables. Each
 * section ends with a FadeOut, then a zero-duration camera scroll that jumps the view while the
 * screen is dark, then a timed scroll after FadeIn, so the jumps are never seen. SetEndEvent
 * releases both characters, sets flags 1892 and 1893 and clears flag 1903.
 */
using UnityEngine;

/// <summary>
/// チャプター2 – 運命の子 (EventCHAPTER2[0])
/// </summary>
public class CH02_000 : CH02_Common
{
	private BlgCharController m_satomi = null;
	private BlgCharController m_naoko = null;




	protected override void _Start()
	{
		SetScriptAction(SB_FadeOutMapChange);

		SetScriptAction(SetInitialise);
	}

	void SetInitialise()
	{
		SetScriptAction(SetStartData);

		SetScriptAction(SetEventAct);
	}

	void SetStartData()
	{
		SB_LoadEventMapData(3, delegate
		{
			m_satomi = SB_LoadChara(26, true);
			SB_SetChara(m_satomi, new Vector2(31f, 4f), 0);
			SB_SetHide(m_satomi, true, true);
			m_naoko = SB_LoadChara(25, true);
			SB_SetChara(m_naoko, new Vector2(31f, 3f), 0);
			SB_SetHide(m_naoko, true, true);

			SB_SetChara(m_player, new Vector2(27f, 3f), 180);

			SB_SetEventCamera(true, new Vector2(27, 5f), true, true, true);

			SB_ChangeBgm(12);
		});
	}


	void SetEventAct()
	{
		SetScriptAction(FadeIn);

		//▼街へ向かう

		SetScriptAction(Action_00);

		SetScriptAction(WaitTime_01);

		SetScriptAction(Action_01);

		SetScriptAction(WaitTime_01);

		SetScriptAction(FadeOut);

		SetScriptAction(WaitTime_01);


		//▼さとみの家を

		SetScriptAction(Action_02);

		SetScriptAction(WaitTime_001);

		SetScriptAction(Action_03);

		SetScriptAction(FadeIn);

		SetScriptAction(WaitTime_03);

		// ▼直子が思い出す

		SetScriptAction(Action_04);

		SetScriptAction(WaitTime_01);

		SetScriptAction(FadeOut);

		SetScriptAction(WaitTime_01);

		SetScriptAction(Action_05);

		SetScriptAction(WaitTime_001);

		SetScriptAction(Action_06);

		SetScriptAction(FadeIn);

		SetScriptAction(WaitTime_04);

		// ▼さとみと直子

		SetScriptAction(Action_07);

		SetScriptAction(WaitTime_01);

		SetScriptAction(FadeOut);

		SetScriptAction(WaitTime_01);

		SetScriptAction(Action_08);

		SetScriptAction(FadeIn);

		SetScriptAction(WaitTime_02);

		SetScriptAction(Talk_00);

		SetScriptAction(Action_10);

		SetScriptAction(WaitTime_001);

		SetScriptAction(Talk_10_1);

		SetScriptAction(Action_11);

		SetScriptAction(WaitTime_001);

		SetScriptAction(Talk_10);

		SetScriptAction(SB_FadeOutEv);

		SetScriptAction(SetEndEvent);

		SetScriptAction(FadeIn);
	}


	//▼街へ向かう

	void Action_00()
	{
		SB_CharaCtrl_ChangeFace(m_player, (int)DBaccessor.CharacterData.FACE_ID.F_TE3);
		SB_SetEmotion(m_player, 2, true);
	}

	void Action_01()
	{
		// The zoom to 1.5 and the scroll to (44, 12) are both given 3, so the zoom and the pan run
		// together.
		SB_SetCameraZoom(1.5f, 3);
		SB_SetCameraScroll(new Vector2(44f, 12f), 3, true);
	}


	//▼さとみの家を

	void Action_02()
	{
		SB_SetCameraScroll(new Vector2(44f, 19f), 0, true);
	}

	void Action_03()
	{
		SB_SetCameraScroll(new Vector2(31f, 34f), 3, true);
	}

	// ▼直子が思い出す

	void Action_04()
	{
		SB_SetCameraScroll(new Vector2(44f, 47f), 2.5f, true, true);
	}

	void Action_05()
	{
		SB_SetCameraScroll(new Vector2(37f, 50f), 0, true);
	}

	void Action_06()
	{
		SB_SetCameraScroll(new Vector2(9f, 54f), 4, true);
	}


	// ▼さとみと直子

	void Action_07()
	{
		SB_SetCameraScroll(new Vector2(13f, 32f), 3, true, true);
	}

	/// <summary>
	/// Runs while the screen is black after the last FadeOut, so the reveal, the player's move to
	/// (27, 3.5) and the camera reset to (28, 4) happen out of view. satomi and naoko each walk two
	/// cells in x, from 31 to 29.
	/// </summary>
	void Action_08()
	{
		SB_SetHide(m_satomi, false, false);
		SB_SetHide(m_naoko, false, false);

		SB_SetChara(m_player, new Vector2(27f, 3.5f), 270);
		SB_CharaCtrl_WALK(m_satomi, new Vector2(29f, 4f), 2, false);
		// Both walks pass false as the last argument, while elsewhere the last walk in a group
		// passes true.
		SB_CharaCtrl_WALK(m_naoko, new Vector2(29f, 3f), 2, false);

		SB_SetEventCamera(true, new Vector2(28f, 4f), true, true, true);
	}

	void Talk_00()
	{
		SetEvenTable(6);
	}

	void Action_10()
	{
		SB_CharaCtrl_MOTION(m_naoko, 63, true);
	}

	void Talk_10_1()
	{
		SetEvenTable(18);
	}

	void Action_11()
	{
		SB_CharaCtrl_MOTION(m_naoko, 65, true);
	}

	/// <summary>
	/// SetEventAct queues Talk_10_1 (table 18) before Talk_10 (table 21); the queue order decides
	/// which plays first, not the name.
	/// </summary>
	void Talk_10()
	{
		SetEvenTable(21);
	}
	
	

	void SetEndEvent()
	{
		m_satomi.Release();
		m_naoko.Release();

		EventManager.GetInstance().SetFlag(1892);
		EventManager.GetInstance().SetFlag(1893);
		EventManager.GetInstance().ResetFlag(1903);
		SB_EndEventdMapData(delegate()
		{
			SB_ResetEventCamera(false);
		});
	}

}
