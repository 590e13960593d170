/*
 * Plays a two-map scene: on event map 8 the player is placed at event position 2, sound 85 plays
 * and the player reacts, then MapJump_10 loads event map 2 with two characters, one hidden until
 * Action_10 warps it in, for tables 148 and 153. No flags are set; the end step only releases the
 * two characters loaded in MapJump_10.
 */
using UnityEngine;

public class CH03_007 : CH03_Common {
	
	BlgCharController m_apis,m_jin;
	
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
		SB_LoadEventMapData(8,()=>{
			SB_SetCharaEventPos(m_player ,2,0f,0f,-1,true);
			SB_SetEventCamera(false, new Vector2(),true, true, true);

			// Played in the load callback, so it starts before WaitTime_01 and the fade-in.
			SB_PlaySe(85);
		});
	}
	
	//start!!!!!!!!!!!
	void SetEventAct()
	{
		//指定時間待つ
		SetScriptAction(WaitTime_01);
		//フェードイン
		SetScriptAction(FadeIn);
		//主人公びっくり～。アビスロイドこわい
		SetScriptAction(Action_00);
		SetScriptAction(SB_FadeOutEv);
		//ビエールの家へ
		SetScriptAction(MapJump_10);
		//フェードイン
		SetScriptAction(FadeIn);
		//ねー
		SetScriptAction(Talk_00);
		//アビスロイド出てくる
		SetScriptAction(Action_10);
		//アビスロイドの方に向く
		SetScriptAction(Action_11);
		//ねー
		SetScriptAction(Talk_10);
		//逃げる
		SetScriptAction(SB_FadeOutEv);

		//マップ移動して消える
		SetScriptAction(SetEndEvent);
		//フェードイン
		SetScriptAction(FadeIn);
	}
	
	//主人公びっくり～。アビスロイドこわい
	void Action_00()
	{
		SB_CharaCtrl_SLEEP(m_player, 51, 3,false, true, 0);
	}
	//主人公びっくり～
	void MapJump_10()
	{
		SB_LoadEventMapData(2,()=>{
			//アビスロイド
			m_apis = SB_LoadChara(32, true);
			SB_SetChara(m_apis,new Vector2(14, 27), 270);
			SB_SetHide(m_apis,true,true);

			m_jin = SB_LoadChara(16, true);
			SB_SetChara(m_jin,new Vector2(15, 26), 180);
			SB_SetChara(m_player,new Vector2(15, 27), 0);
			SB_SetEventCamera(true,new Vector2(15,27.5f), true, true, true);
		});
	}
	
	//ねー
	void Talk_00()
	{
		SetEvenTable(148);
	}
	//アビスロイド出てくる
	void Action_10()
	{
		SB_CharaCtrl_WARP_CORO(m_apis, true);
	}
	//アビスロイドの方に向く
	void Action_11()
	{
		// Turns the player toward the warped-in character over 0.3 rather than to a fixed angle.
		SB_CharaCtrl_TURN(m_player, m_apis, 0.3f, true);
	}
	//ねー
	void Talk_10()
	{
		SetEvenTable(153);
	}
	
	//終了
	void SetEndEvent()
	{
		m_jin.Release();
		m_apis.Release();
		//マップデータの終了
		SB_EndEventdMapData(()=>{
			SB_ResetEventCamera();
		});
	}
}
