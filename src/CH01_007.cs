/*
 * Gives an item to an NPC: two dialogue blocks play around a present action, then the item is used
 * up, SB_AddHavorable adds 5 for the character and the event map is ended on map 7. Normally the
 * NPC, character id and item id come from m_talkNPC, arg_a and arg_b.
 */
using UnityEngine;

public class CH01_007 : CH01_Common
{
	//	switch差分
	BlgCharController m_satomi;
	int m_charID;
	int m_itemID;

	// Use this for initialization
	protected override void _Start()
	{
		if (arg_f == 1)
		{
			//	デバック
			SetScriptAction(Debuginit);
			//	共通
			SetScriptAction(FadeIn);
			//	イベントセット
			SetScriptAction(SetInitialise);
		}
		else
		{
			//	イベントセット
			SetScriptAction(SetInitialise);
		}

	}

	void Debuginit()
	{
		//	デバック
		SB_EndEventdMapData(7, () =>
		{
			// 進行方向
			SB_SetChara(m_player, new Vector2(42.0f, 4.0f), 270);
		});
	}

	void SetInitialise()
	{
		// arg_f equal to 1 is the path started through Debuginit, so character 26 and item 223 are
		// loaded and fixed here instead of taken from the caller.
		if (arg_f == 1)
		{
			//	サトミ
			m_satomi = SB_LoadChara(26, true);
			SB_SetChara(m_satomi, new Vector2(43.0f, 4.0f), 90);

			m_charID = 26;
			m_itemID = 223;
		}
		else
		{
			m_satomi = EventManager.GetInstance().m_talkNPC;
			m_charID = arg_a;
			m_itemID = arg_b;
		}

		SetScriptAction(SetEventAct);
	}

	void SetEventAct()	
	{
		SetScriptAction(Action_00);
		SetScriptAction(Talk_00);
		SetScriptAction(Action_10);
		SetScriptAction(Talk_10);
		SetScriptAction(SB_FadeOutEv);
		SetScriptAction(SetEndEvent);
		SetScriptAction(FadeIn);
	}

	void Action_00()
	{
	}

	void Talk_00()
	{
		SetEvenTable(81);
	}

	void Action_10()
	{
		//	プレイヤー持ち物をクリア
		PlayerController.GetInstance().m_hold.ResetHoldItem(m_player);
		//	進行方向
		SB_PresentAction_byPresent(m_player, m_satomi, m_itemID, 24, true);
	}

	void Talk_10()
	{
		SetEvenTable(85);
	}

	void SetEndEvent()
	{
		/// 223	NPCぬいぐるみ改：サトミ：おさんぽ
		SB_UseItem( m_itemID, 1);
		/// プレゼント
		SB_AddHavorable(m_charID, 5);
		SB_EndEventdMapData(7);
	}
}
