/*
 * Runs a cutscene that first asks a yes/no question and, only on a yes, loads event map 6, plays a
 * staged sequence with three hidden characters, sounds, effects and two dialogue tables, then uses
 * up item 854 and sets progress flags. Steps are registered through SetScriptAction and run one
 * after another in the order they are queued. The sound handle in m_nSech and the three character
 * controllers carry state between steps, and m_isSleep carries the yes outcome into
 * EndEventProcess.
 */
using UnityEngine;

public class CH02_017 : CH02_Common {

	bool m_isSleep;
	BlgCharController m_heruba;
	BlgCharController m_apis;
	BlgCharController m_ross;

	//推力の鎌
	int m_nSech;

	protected override void _Start()
	{
		// An arg_f of 1 adds a debug setup that ends event map 6 with the player placed, then
		// fades in before asking; any other value goes straight to the question.
		if (arg_f == 1) {
			SetScriptAction(Debuginit);
			SetScriptAction(FadeIn);
			SetScriptAction(SetConfirmLithography);
		} else {
			SetScriptAction(SetConfirmLithography);
		}
	}

	//デバックデータセット
	void Debuginit()
	{
		SB_EndEventdMapData(6,()=>{
			SB_SetChara(m_player, new Vector2(21, 24), 180);
		});
	}

	//リスボン石登録
	void SetConfirmLithography()
	{
		// Only select 0 and 1 queue a follow-up; any other value queues nothing, so neither the
		// scene nor the flag reset happens.
		SB_StartDialogYN((select) => {
			switch (select)
			{
			case 0:
				SetScriptAction(SetEventUseLithography);
				break;
			case 1:
				SetScriptAction(SetEventChancel);
				break;
			}
		},
		new string[]{"UI_LIGHTHOUSE_01"});
	}
	//リスボン石使用
	void SetEventUseLithography()
	{
		//フェードアウト
		SetScriptAction(FadeOut);
		//イベント開始
		SetScriptAction(SetInitialise);
	}
	void SetEventChancel()
	{
		// Declining clears the flag numbered by arg_d, and m_isSleep stays false, so
		// EndEventProcess does not put the player to sleep.
		EventManager.GetInstance().ResetFlag(arg_d);
	}

	void SetInitialise()
	{
		SetScriptAction(SetStartData);
		SetScriptAction(SetEventAct);
	}
	void SetStartData()
	{
		SB_LoadEventMapData(6,()=>{

			m_heruba = SB_LoadChara(31,true);
			SB_SetChara(m_heruba, new Vector2(19.5f, 25.5f), 270);
			// All three are placed hidden, so the warp in Action_00 is when they first appear.
			SB_SetHide(m_heruba,true,true);

			m_apis = SB_LoadChara(32,true);
			SB_SetChara(m_apis, new Vector2(21.5f, 25.5f), 90);
			SB_SetHide(m_apis,true,true);

			m_ross = SB_LoadChara(33,true);
			SB_SetChara(m_ross, new Vector2(20.5f, 26.3f), 0);
			SB_SetHide(m_ross,true,true);

			SB_SetChara(m_player, new Vector2(21.5f, 23f), 180);
			SB_SetEventCamera(true,new Vector2(21.5f,25.5f), true, true, true);
		});
	}

	//start!!!!!!!!!!!
	void SetEventAct()
	{
		//フェードイン
		SetScriptAction(FadeIn);

		//バルディバ移動
		SetScriptAction(Action_00);
		//会話
		SetScriptAction(Talk_00);
		
		//鎌プレイヤーの前に
		SetScriptAction(Action_10);
		SetScriptAction(WaitTime_005);
		//鎌で攻撃
		SetScriptAction(Action_11);
		SetScriptAction(WaitTime_01);
		//鎌がバラバラに!!
		SetScriptAction(Action_12);
		SetScriptAction(WaitTime_03);
		//鎌から砂が抜けていく感じ
		SetScriptAction(Action_13);
		SetScriptAction(WaitTime_02);
		//集まってバリア発動
		SetScriptAction(Action_14);
		SetScriptAction(WaitTime_005);
		//バリア目の前設置
		SetScriptAction(Action_15);
		SetScriptAction(WaitTime_03);
		//バリア設置完了。ススキパッと発光
		SetScriptAction(SB_FlashOutEv);
		SetScriptAction(Action_16);
		SetScriptAction(WaitTime_02);
		//フェードイン
		SetScriptAction(FadeIn);
		//バルディバリスボン石ゲットォォー
		SetScriptAction(Action_17);
		SetScriptAction(WaitTime_02);
		//リスボン石入手　
		SetScriptAction(Talk_10);
		//リスボン石使ったら帰ってくる
		SetScriptAction(SB_FadeOutSleep);
		SetScriptAction(SetEndEvent);
	}
	//登場
	void Action_00()
	{
		SB_CharaCtrl_WARP_CORO( m_heruba, true );
		SB_CharaCtrl_WARP_CORO( m_apis, true );
		SB_CharaCtrl_WARP_CORO( m_ross, true );
	}
	//会話
	void Talk_00()
	{
		SetEvenTable(405);
	}
	//影で気付く
	void Action_10()
	{
		SB_CharaCtrl_MOTION(m_player,63,false);
	}
	//鎌で攻撃
	void Action_11()
	{
		SB_PlaySe(142);
		SB_SetMapEffect(20.5f,25.5f, 44, -2 );
	}
	//鎌がバラバラに
	void Action_12()
	{
		SB_SetMapObjHide(20,29);
		SB_CreateMapObj(20,29,36,true);
	}
	//鎌から砂が抜けていく感じ
	void Action_13()
	{
		SB_CharaCtrl_NPC_MOTION( m_heruba, 12, false );
		SB_CharaCtrl_NPC_MOTION( m_apis, 12, false );
		SB_CharaCtrl_NPC_MOTION( m_ross, 12, false );

		// The handle is kept so that Action_14 can fade out this exact sound rather than every
		// sound.
		m_nSech = SB_PlaySe(83);
		SB_SetMapEffect(20.5f,25.5f, 91, -0.5f );
	}
	//集まってバリア発動
	void Action_14()
	{
		//鎌のSEスーっとリチャンドさせて
		SB_FadeOutSe( m_nSech, 2 );

		//バリア前へ移動
		SB_SetCameraScroll(new Vector2(22,34), 2, true );
	}
	//バリア目の前設置
	void Action_15()
	{
		SB_PlaySe(131);
		SB_SetMapEffect(21.5f,35.75f, 84, -8 );
	}
	//バリア設置完了。ススキパッと発光
	void Action_16()
	{
		SB_SetBgmSchedule(0.5f, true,true);
		EventManager.GetInstance().SetFlag(175);
		SB_SetMapEffect((Vector3)new Vector2(1408.5f, 2053.5f), 80, -10);
		SB_WaitTimeEx(1);
	}
	//BGM再生
	void Action_17()
	{
		SB_PlayBgm(28,0.5f);
	}
	//入手
	void Talk_10()
	{
		SetEvenTable(416);
	}
	//終了
	void SetEndEvent()
	{
		// Set before anything else here so EndEventProcess knows the full scene ran; the cancel
		// path never sets it.
		m_isSleep = true;

		// These controllers are only loaded on the yes path, which is the only path that reaches
		// this step.
		m_heruba.Release();
		m_apis.Release();
		m_ross.Release();
		SB_UseItem(854,1);
		EventManager.GetInstance().SetFlag(163);
		EventManager.GetInstance().SetFlag(175);
		EventManager.GetInstance().SetFlag(1525);
		EventManager.GetInstance().SetFlag(1526);
		EventManager.GetInstance().SetFlag(1527);
		EventManager.GetInstance().SetFlag(1528);
		EventManager.GetInstance().ResetFlag(1884);	//稲刈り逃げフラグOFF
		//マップデータの終了
		SB_EndEventdMapData(8, ()=>{
			SB_ResetEventCamera();
		});
	}
	//終了時に呼ばれる処理
	public override void EndEventProcess()
	{
		// True only after SetEndEvent ran, so a declined question skips the sleep.
		if(m_isSleep){
			//眠る
			SB_PlayerSetSleeping();
		}
	}
}
