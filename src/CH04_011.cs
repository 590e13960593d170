/*
 * Plays a scene on event map 15. It starts from a dark screen, with m_goddess and m_verse placed
 * side by side and hidden, and the player hidden as well. m_java is placed at event position 42.
 * _Start queues SetInitialise, which queues SetStartData and then SetEventAct, so the load
 * callback places every character before any event step uses them. After the dialogue, an effect
 * is played at each hidden character's spot, and the two characters are shown one at a time.
 */
using UnityEngine;

/// <summary>
/// CH04-2話：黄金のナイフ④を壊す[EV3_9]
/// </summary>
public class CH04_011 : CH04_Common
{
	private BlgCharController m_java;
	private BlgCharController m_verse;
	private BlgCharController m_goddess;

	protected override void _Start()
	{
		//暗転から開始
		SetScriptAction(FadeOut);
		SetScriptAction(SetInitialise);
	}

	private void SetInitialise()
	{
		//セットアップ
		SetScriptAction(SetStartData);
		SetScriptAction(SetEventAct);
	}

	private void SetStartData()
	{
		//マップデータ読み込み
		SB_LoadEventMapData(15, () => {
			//主ヒロイン
			m_goddess = SB_LoadChara(43);
			SB_SetChara(m_goddess, new Vector2(8f, 8.5f), 180);
			SB_SetHide(m_goddess, true, true);

			//ジャワさん
			m_java = SB_LoadChara(30);
			SB_SetCharaEventPos(m_java, 42, 0, 0, -1, true);

			//副ヒロイン
			m_verse = SB_LoadChara(42);
			SB_SetChara(m_verse, new Vector2(10f, 8.5f), 180);
			SB_SetHide(m_verse, true, true);

			SB_SetHide(m_player, true, true);

			// カメラはParameterによって指定位置に表示する
			SB_SetEventCamera(true, new Vector2(9f, 10.5f), true);
		});
	}

	private void SetEventAct()
	{
		//イベントの処理
		SetScriptAction(FadeIn);
		SetScriptAction(Action_00);
		SetScriptAction(WaitTime_02);
		SetScriptAction(Talk_00);

		SetScriptAction(Action_10);
		SetScriptAction(WaitTime_005);
		SetScriptAction(Action_11);
		SetScriptAction(WaitTime_005);
		SetScriptAction(Action_12);
		SetScriptAction(WaitTime_02);

		SetScriptAction(Talk_10);

		SetScriptAction(Action_20);
		SetScriptAction(WaitTime_02);
		SetScriptAction(SB_FadeOutEv);
	}

	private void Action_00()
	{
		SB_SetEmotion(m_java, 11);
	}

	private void Talk_00()
	{
		SetEvenTable(361);
	}

	private void Action_10()
	{
		SB_PlaySe(66);
		// These two effects sit at m_goddess's spot (8, 8.5) and just above m_verse's spot (10,
		// 8.5). Action_11 and Action_12 then show m_verse and m_goddess, with WaitTime_005 between
		// the steps.
		SB_SetMapEffect(8f, 8.5f, 20, -0.5f);
		SB_SetMapEffect(10f, 8.8f, 66, -2f);
	}
	private void Action_11()
	{
		SB_SetHide(m_verse, false);
	}
	private void Action_12()
	{
		SB_SetHide(m_goddess, false);
	}

	private void Talk_10()
	{
		SetEvenTable(365);
	}

	private void Action_20()
	{
		SB_SetEmotion(m_java, 11);
		SB_SetEmotion(m_verse, 3 );
		SB_SetEmotion(m_goddess, 3 );
	}


	public override void EndEventProcess()
	{
		// All three fields are set only inside the SetStartData load callback, so these calls rely
		// on that load having run.
		m_java.Release();
		m_verse.Release();
		m_goddess.Release();
	
		// The player was hidden during setup, so it must be shown again here before CH04_012 takes
		// over.
		SB_SetHide(m_player, false);
		//続けてスクリプト再開
		SetAfterScript("CH04_012");
	}
}
