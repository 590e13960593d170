/*
 * Asks a yes/no question, and on yes plays a chain of sounds, map effects and a lamp object swap,
 * then flashes into a reloaded scene with two characters, four dialogue blocks and a sleep fade.
 * Steps run in the order they are queued. SetEventUseLithography ends by queuing SetInitialise, so
 * the second half only runs on the yes path. Choosing no resets flag arg_d and queues nothing
 * else. m_isSleep is set only by SetEndEvent, so EndEventProcess puts the player to sleep only
 * after the full yes path has run.
 */
using UnityEngine;

public class CH00_013 : CH00_Common
{
	//	switch差分
	bool m_isSleep;
	BlgCharController m_ana;
	BlgCharController m_heruba;
	/// <summary>
	/// Sound handle from Action_3, kept so Action_4 can fade out that same sound, so Action_3 must
	/// run before Action_4.
	/// </summary>
	int	m_nSech ;

	// Use this for initialization
	protected override void _Start()
	{
		// With arg_f equal to 1 the scene first places the player on map 6 itself and fades in
		// before the prompt, instead of going straight to the prompt.
		if (arg_f == 1)
		{
			//	デバック
			SetScriptAction(Debuginit);
			//	共通
			SetScriptAction(FadeIn);
			//	選択
			SetScriptAction(SetConfirmLithography);
		}
		else
		{
			//	選択
			SetScriptAction(SetConfirmLithography);
		}
	}

	void Debuginit()
	{
		//	デバック
		SB_EndEventdMapData(6, () =>
		{
			SB_SetChara(m_player, new Vector2(21.0f, 24.0f), 180);
		});
	}

	//	使用確認
	void SetConfirmLithography()
	{
		SB_StartDialogYN ((select) => {
			// Only 0 and 1 queue anything, so any other selection leaves nothing queued after the
			// prompt.
			switch(select)
			{
			//	はい
			case 0:
				SetScriptAction(SetEventUseLithography);
				break;
			//	いいえ
			case 1:
				SetScriptAction(SetEventChancel);
				break;
			}
		}, new string[] { "UI_LIGHTHOUSE_01" }, false);
	}

	void SetEventUseLithography()
	{
		SetScriptAction(Action_0);
		SetScriptAction(WaitTime_005);
		SetScriptAction(Action_1);
		SetScriptAction(WaitTime_01);
		SetScriptAction(Action_2);
		SetScriptAction(WaitTime_01);
		SetScriptAction(Action_3);
		SetScriptAction(WaitTime_02);
		SetScriptAction(Action_4);
		SetScriptAction(WaitTime_005);
		SetScriptAction(Action_5);
		SetScriptAction(WaitTime_03);
		SetScriptAction(SetInitialise);
	}

	void Action_0()
	{
		SB_CharaCtrl_MOTION(m_player, 63, false) ;
	}

	void Action_1()
	{
		SB_PlaySe(142);
		SB_SetMapEffect(20.5f, 27.0f, 44, -0.5f);
	}

	void Action_2()
	{
		//	ランプ非表示
		SB_SetMapObjHide(20, 29);
		//	ランプ点灯
		SB_CreateMapObj(20, 29, 33, true);
	}

	void Action_3()
	{
		//	『パチパチ』
		m_nSech = SB_PlaySe(83);
		SB_SetMapEffect(20.5f, 27.5f, 91, -0.5f);
	}

	void Action_4()
	{
		//	フェードアウト
		SB_FadeOutSe( m_nSech, 2.0f);
		SB_SetCameraScroll( new Vector2(22.0f, 34.0f), 2.0f, true, true);
	}

	void Action_5()
	{
		//	突風
		SB_PlaySe(131);
		// The last argument works out to -0.5 * 16 = -8.0, sixteen times the offset the other
		// effects here pass.
		SB_SetMapEffect(21.5f, 35.75f, 84, -0.5f*16.0f);
	}

	void SetEventChancel()
	{
		//	イベント終了
		EventManager.GetInstance().ResetFlag( arg_d);
	}

	void SetInitialise()
	{
		SetScriptAction(SB_FlashOutEv);
		SetScriptAction(SetStartData);
		SetScriptAction(SetEventAct);
	}

	void SetStartData()
	{
		EventManager.GetInstance().SetFlag( 161);

		/// 変数
		/// 173	1
		EventManager.GetInstance().SetFlag( 173);

		//	BGM
		SB_SetBgmSchedule(0.5f, true, true);

		SB_LoadEventMapData( 6, () => {
			//	アルバカ
			m_ana = SB_LoadChara(9, true);
			SB_SetChara(m_ana, new Vector2(22.0f, 24.0f), 180);
			//	ヘルバー
			m_heruba = SB_LoadChara(31, true);
			SB_SetChara(m_heruba, new Vector2(20.0f, 24.0f), -90);
			// m_heruba starts hidden and first appears through the warp in Action_10.
			SB_SetHide( m_heruba, true, true) ;
			//	進行方向
			SB_SetChara(m_player, new Vector2(21.0f, 24.0f), 180);
			//	カメラ
			SB_SetEventCamera(true, new Vector2(22.0f, 34.0f), true, false, true);
		});
	}

	void SetEventAct()
	{
		SetScriptAction(WaitTime_01);
		SetScriptAction(FadeIn);
		SetScriptAction(Action_00);
		SetScriptAction(WaitTime_02);
		SetScriptAction(Talk_00);
		SetScriptAction(Action_05);
		SetScriptAction(WaitTime_01);
		SetScriptAction(Action_10);
		SetScriptAction(WaitTime_01);
		SetScriptAction(Action_11);
		SetScriptAction(Talk_10);
		SetScriptAction(Action_20);
		SetScriptAction(Talk_20);
		SetScriptAction(Action_30);
		SetScriptAction(Talk_30);
		SetScriptAction(SB_FadeOutSleep);
		SetScriptAction(SetEndEvent);
	}

	void Action_00()
	{
		SB_PlayBgm(28, 0.5f) ;
	}

	void Talk_00()
	{
		SetEvenTable(144);
	}

	void Action_05()
	{
		SB_SetCameraZoom(0.8f, 1.6f);
		SB_SetCameraScroll(new Vector2(22.0f,26.0f), 1.6f, true, false);
	}

	void Action_10()
	{
		SB_CharaCtrl_WALK(m_ana, new Vector2(22.0f,25.0f), 0.6f, true);
		SB_CharaCtrl_WARP_CORO(m_heruba, true);
	}

	void Action_11()
	{
		SB_CharaCtrl_TURN(m_heruba,m_player, 0.5f, true);
		SB_CharaCtrl_TURN(m_player,m_heruba, 0.5f, true);
	}
	
	void Talk_10()
	{
		SetEvenTable(147);
	}

	void Action_20()
	{
		SB_CharaCtrl_TURN(m_ana, 270f, 0.5f, true, true);
	}

	void Talk_20()
	{
		SetEvenTable(158);
	}

	void Action_30()
	{
		SB_CharaCtrl_TURN(m_ana, m_player, 0.5f, true) ;
		SB_CharaCtrl_TURN(m_player,m_ana, 0.5f, true);
	}

	void Talk_30()
	{
		SetEvenTable(160);
	}

	void SetEndEvent()
	{
		m_isSleep = true;
		/// 250	立ち入り：灯台：リトグラフ
		SB_UseItem(850, 1);
		m_ana.Release();
		m_heruba.Release();
		SB_ResetWeatherHold();
		SB_EndEventdMapData(8, () => {
			SB_ResetEventCamera(false);
		});
	}

	public override void EndEventProcess ()
	{
		if( m_isSleep)
		{
			SB_ResetStopTime();
			SB_PlayerSetSleeping();
		}
	}
}
