/*
 * Has m_ana give the player an apple after dialogue table 270. m_ana is either spawned next to the
 * player when arg_f is 1 or taken from the NPC being talked to.
 */
using UnityEngine;

/// <summary>
/// チャプター1 – PRESENT_ITEM2
/// </summary>
public class CH01_019 : CH01_Common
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
	}

	void SetEventAct()
	{
		SetScriptAction(Talk_00);

		SetScriptAction(Action_10);
	}

	void Talk_00()
	{
		SetEvenTable(270);
	}

	void Action_10()
	{
		// Unlike the present call in CH01_018, m_ana is passed first here and the player second.
		SB_PresentActionEx(m_ana, m_player, (int)DBaccessor.ItemDefineData.DefineID.ITEM_ID_APPLE, 10, true, 24, true, false);
	}

	void SetEndEvent()
	{
	}

	public override void EndEventProcess()
	{
	}
}
