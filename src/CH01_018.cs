/*
 * Completes quest 1 for ANA after a yes/no confirmation; the message key changes when
 * Check_HiIteam reports that the player data meets the goal. Yes hides the UI, has the player hand
 * ANA the choker, plays table 265, restores the UI, shows the completion window and records the
 * quest result. No clears the arg_d flag and sets ANA's next talk event from arg_e.
 */
using UnityEngine;

/// <summary>
/// チャプター1 – QUEST_CLEAR[1]
/// </summary>
public class CH01_018 : CH01_Common
{
	private BlgCharController m_ana = null;
	private int m_questId = 1;


	protected override void _Start()
	{
		SetScriptAction(SetInitialise);
	}

	void SetInitialise()
	{
		SetScriptAction(SetStartData);
	}

	void SetStartData()
	{
		bool goalMet = false;
		string[] messageKeys = { "SYSTEM_QUEST_CONFIRMATION" };
		if (EventManager.GetInstance().Check_HiIteam(m_questId, SaveDataManager.GetInstance().GetSaveData().m_PlayerData))// 達成条件を満たしているか
		{
			messageKeys[0] = "SYSTEM_QUEST_CONFIRMATION2";
			goalMet = true;
		}

		SB_StartDialogYN(delegate(int select)
		{
			switch (select)
			{
			case 0:
				SetScriptAction(SetStartData2);
				break;
			case 1:
				SetScriptAction(SetEventChancel);
				break;
			}
		}, messageKeys, goalMet);
	}
	//--------------------------------------------------
	void SetStartData2()
	{
		SB_SetHideUI();
		// With an arg_f of 1, m_ana is spawned one cell higher in x than the player's cell, so a
		// player at (10, 5) gives (11, 5), and both turn to face each other. Otherwise the NPC the
		// player is already talking to is used.
		if (arg_f == 1)
		{

			IVec2 iv2 = MapRenderer.GetInstance().GetCellPos(m_player.GetPos());
			m_ana = SB_LoadChara(9, true);
			SB_SetChara(m_ana, new Vector2(iv2.x + 1, iv2.y), 270);
			SetScriptAction(WaitTime_01);

			SB_CharaCtrl_TURN(m_player, m_ana, 0.3f);

			SB_CharaCtrl_TURN(m_ana, m_player, 0.3f, true);
		}
		else
		{
			m_ana = EventManager.GetInstance().m_talkNPC;
		}
		SetScriptAction(SetEventAct);
	}

	void SetEventAct()
	{

		SetScriptAction(Action_00);


		SetScriptAction(Talk_00);

		SetScriptAction(SetEndEvent);
	}

	void Action_00()
	{
		SB_PresentAction_byPresent(m_player, m_ana, (int)DBaccessor.ItemDefineData.DefineID.ITEM_ID_CHOKER,(int) DBaccessor.AnimalGatheringData.AnimalNo.ANA , true);
	}

	void Talk_00()
	{
		SetEvenTable(265);
	}

	void SetEndEvent()
	{
		SB_ResetHideUI();
		HUDManager.GetInstance().questCompletedActive(m_questId, 145, onClosed);
		EventManager.GetInstance().SetQuestResult((int)DBaccessor.CharDefineData.Define.ANA, m_questId);
	}

	void onClosed(HUDRsltWnd in_result)
	{

	}
	//--------------------------------------------------
	void SetEventChancel()
	{
		EventManager.GetInstance().ResetFlag(arg_d);
		SB_SetNextTalkEvent_ForCancel((int)DBaccessor.CharDefineData.Define.ANA, arg_e);
	}
}
