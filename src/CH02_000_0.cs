/*
 * Shows a short talk on event map 2 between the player and m_heruba. m_heruba is loaded hidden at
 * (15, 26), 1.5 cells from the player, and passed to SB_CharaCtrl_WARP_CORO before table 1 plays.
 */
using UnityEngine;

/// <summary>
/// チャプター2 – 運命の子 (EventCHAPTER2[1])=(サトミ宅前での会話)
/// </summary>
public class CH02_000_0 : CH02_Common
{
	private BlgCharController m_heruba = null;

	protected override void _Start()
	{
		SetScriptAction(FadeOut);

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
			m_heruba = SB_LoadChara(31, true);
			SB_SetChara(m_heruba, new Vector2(15f, 26f), 180);
			SB_SetHide(m_heruba, true, true);

			SB_SetChara(m_player, new Vector2(15f, 27.5f), 0);

			SB_SetEventCamera(true, new Vector2(15.5f, 27.5f), true, true, true);
		});
	}

	void SetEventAct()
	{
		SetScriptAction(FadeIn);

		SetScriptAction(Action_00);

		SetScriptAction(Talk_00);

		SetScriptAction(SB_FadeOutEv);

		SetScriptAction(SetEndEvent);

		SetScriptAction(FadeIn);
	}

	void Action_00()
	{
		SB_CharaCtrl_WARP_CORO(m_heruba);
	}


	void Talk_00()
	{
		SetEvenTable(1);
	}

	void SetEndEvent()
	{
		m_heruba.Release();

		EventManager.GetInstance().SetFlag(1895);
		// The flag 1903 set here is cleared again by the SetEndEvent of CH02_000.
		EventManager.GetInstance().SetFlag(1903);
		SB_EndEventdMapData(delegate
		{
			SB_ResetEventCamera(false);
		});
	}
}
