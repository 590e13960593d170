/*
 * Plays a gathering scene on event map 3. max, visible from the start, runs toward the player.
 * Then dan, and after him beth and jin, all loaded hidden in a row at y 6, are shown and walk
 * three cells to y 9. Each arrival is followed by its own dialogue table (27, 30, 32 and 34), and
 * at the end everyone turns to the player. SetEndEvent releases all four characters and enters
 * beth, dan and jin, but not max, in the picture book.
 */
using UnityEngine;

/// <summary>
/// チャプター2 – 運命の子 (EventCHAPTER2[2])
/// </summary>
public class CH02_001 : CH02_Common
{
	private BlgCharController m_jin = null;
	private BlgCharController m_beth = null;
	private BlgCharController m_dan = null;
	private BlgCharController m_max = null;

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
			m_beth = SB_LoadChara(23, true);
			SB_SetChara(m_beth, new Vector2(48f, 6f), 180);
			SB_SetHide(m_beth, true, true);

			m_jin = SB_LoadChara(16, true);
			SB_SetChara(m_jin, new Vector2(47f, 6f), 180);
			SB_SetHide(m_jin, true, true);

			m_dan = SB_LoadChara(24, true);
			SB_SetChara(m_dan, new Vector2(49f, 6f), 180);
			SB_SetHide(m_dan, true, true);

			m_max = SB_LoadChara(39, true);
			SB_SetChara(m_max, new Vector2(49.5f, 7f), 180);

			SB_SetChara(m_player, new Vector2(47.5f, 10.5f), 270);

			SB_SetEventCamera(true, new Vector2(48f, 14f), true, true, true);

			SB_ChangeBgm(12);
		});
	}

	void SetEventAct()
	{
		SetScriptAction(FadeIn);

		// ▼ベートたちの帰りを待つ

		SetScriptAction(WaitTime_005);

		SetScriptAction(Action_00);

		SetScriptAction(WaitTime_001);

		SetScriptAction(Talk_00);

		// ▼ダンが来る

		SetScriptAction(Action_10);

		SetScriptAction(WaitTime_001);

		SetScriptAction(Talk_10);

		// ▼ベートとジンが来る

		SetScriptAction(Action_20);

		SetScriptAction(WaitTime_001);

		SetScriptAction(Talk_20);

		SetScriptAction(Action_30);

		SetScriptAction(Talk_30);


		SetScriptAction(SB_FadeOutEv);

		SetScriptAction(SetEndEvent);

		SetScriptAction(FadeIn);
	}


	// ▼ベートたちの帰りを待つ

	void Action_00()
	{
		SB_PlaySe(73);
		SB_SetCameraScroll(new Vector2(48f, 11f), 1.2f, true);
		// max moves three cells, from (49.5, 7) to (49.5, 10), toward the player at (47.5, 10.5),
		// while the camera pans to (48, 11).
		SB_CharaCtrl_RUN(m_max, new Vector2(49.5f, 10f), 3, true);
	}

	void Talk_00()
	{
		SetEvenTable(27);
	}

	// ▼ダンが来る

	void Action_10()
	{
		SB_CharaCtrl_TURN(m_player, m_max, 0.4f);
		SB_CharaCtrl_TURN(m_max, m_dan, 0.5f);
		SB_SetHide(m_dan, false, false);
		SB_CharaCtrl_WALK(m_dan, new Vector2(49f, 9f), 2, true);
	}

	void Talk_10()
	{
		SetEvenTable(30);
	}

	// ▼ベートとジンが来る

	void Action_20()
	{
		SB_SetHide(m_beth, false, false);
		// Both walks are started in this one step; only jin's passes true as the last argument.
		SB_CharaCtrl_WALK(m_beth, new Vector2(48f, 9f), 2, false);

		SB_SetHide(m_jin, false, false);
		SB_CharaCtrl_WALK(m_jin, new Vector2(47f, 9f), 2, true);
	}

	void Talk_20()
	{
		SetEvenTable(32);
	}
	// ▼りんが来る

	void Action_30()
	{
		// Only the player's turn passes true as the last argument, and the other three turns are
		// issued after it.
		SB_CharaCtrl_TURN(m_player, m_beth, 0.4f, true);

		SB_CharaCtrl_TURN(m_dan, m_player, 0.4f);
		SB_CharaCtrl_TURN(m_beth, m_player, 0.4f);
		SB_CharaCtrl_TURN(m_jin, m_player, 0.4f);

	}

	void Talk_30()
	{
		SetEvenTable(34);
	}

	void SetEndEvent()
	{
		m_jin.Release();
		m_beth.Release();
		m_dan.Release();
		m_max.Release();

		SB_EntryPictureBook_Chara((int)DBaccessor.CharacterData.Character.C_BETH, false);
		SB_EntryPictureBook_Chara((int)DBaccessor.CharacterData.Character.C_DAN, false);
		SB_EntryPictureBook_Chara((int)DBaccessor.CharacterData.Character.C_JIN, false);
		SB_EndEventdMapData(delegate
		{
			SB_ResetEventCamera(false);
		});
	}
}
