/*
 * Plays a short scene on event map 2. m_ana, loaded at (12, 27), walks to (15, 27), one row from
 * the player's cell (15, 28), turns to face the player and runs dialogue table 255. After the
 * event, EndEventProcess opens the order dialog for quest 1. OnFinished then stores the order: the
 * quest id read from the ANA row of CharDefine gets value 1, its isQuestReceive flag is set, and
 * quest 1 is marked as received.
 */
using UnityEngine;

/// <summary>
/// チャプター1 (EventCHAPTER1[17])
/// </summary>
public class CH01_017 : CH01_Common
{
	private BlgCharController m_ana = null;

	protected override void _Start()
	{
		SetScriptAction(SetInitialise);
	}

	void SetInitialise()
	{
		SetScriptAction(SetStartData);

		SetScriptAction(SetEventAct);
	}

	void SetStartData()
	{
		SB_LoadEventMapData(2, delegate
		{
			m_ana = SB_LoadChara(9, true);
			SB_SetChara(m_ana, new Vector2(12f, 27f), 180);

			SB_SetChara(m_player, new Vector2(15f, 28f), 0);

			SB_SetEventCamera(true, new Vector2(15f, 29f), true, true, true);
		});
	}

	void SetEventAct()
	{
		SetScriptAction(FadeIn);

		SetScriptAction(Action_00);

		SetScriptAction(WaitTime_02);

		SetScriptAction(Action_01);

		SetScriptAction(Action_02);

		SetScriptAction(Action_03);

		SetScriptAction(Talk_00);

		SetScriptAction(SB_FadeOutEv);

		SetScriptAction(SetEndEvent);

		SetScriptAction(FadeIn);
	}

	void Action_00()
	{
		SB_SetEmotion(m_player, 2, false);
		SB_SetEmotion(m_ana, 2, true);
	}

	void Action_01()
	{
		SB_CharaCtrl_TURN(m_ana, 270, 0.5f, true);
	}

	void Action_02()
	{
		SB_CharaCtrl_WALK(m_ana, new Vector2(15f, 27f), 2, true);
	}

	void Action_03()
	{
		SB_CharaCtrl_TURN(m_ana, m_player, 0.5f, true);
	}

	void Talk_00()
	{
		SetEvenTable(255);
	}

	void SetEndEvent()
	{
		m_ana.Release();

		SB_EndEventdMapData(delegate
		{
			SB_ResetEventCamera(false);
		});
	}

	public override void EndEventProcess()
	{
		HUDManager.GetInstance().dlgQuestOrderActive(1, OnFinished);
	}

	/// <summary>
	/// in_result is not read, so these flags are set however the dialog closes.
	/// </summary>
	public void OnFinished(HUDRsltWnd in_result)
	{
		int questId = g_db.CharDefine[(int)DBaccessor.CharDefineData.Define.ANA].orderQuestId;//依頼ID
		int questReceiveFlag = g_db.CharDefine[(int)DBaccessor.CharDefineData.Define.ANA].isQuestReceive;
		EventManager.GetInstance().SetFlagValue(questId, 1);
		EventManager.GetInstance().SetFlag(questReceiveFlag);
		EventManager.GetInstance().SetQuestReceivedOrder(1);			//依頼を受けている
	}
}
