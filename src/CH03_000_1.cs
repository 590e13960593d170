/*
 * Plays a two-part scene: on event map 2 the player reacts and talks with m_verse, then the screen
 * fades and MapJump_20 loads event map 6 with m_verse placed again for a second dialogue whose
 * table depends on arg_c. MapJump_20 releases the map 2 controller before the load, and
 * SetEndEvent releases the one made for map 6.
 */
using UnityEngine;

public class CH03_000_1 : CH03_Common {

	BlgCharController m_verse;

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
		SB_LoadEventMapData(2,()=>{
			m_verse = SB_LoadChara(18, true);
			SB_SetChara(m_verse,new Vector2(15, 26), 180);
			SB_SetChara(m_player,new Vector2(15, 27.5f), 0);
			SB_SetEventCamera(true,new Vector2(15.5f,28), true, true, true);
		});
	}
	
	//start!!!!!!!!!!!
	void SetEventAct()
	{
		//フェードイン
		SetScriptAction(FadeIn);
		//自爆エモーション
		SetScriptAction(Action_10);
		//ちょっと待って
		SetScriptAction(WaitTime_02);
		//話し掛けられて。。
		SetScriptAction(Talk_20);
		SetScriptAction(SB_FadeOutEv);
		SetScriptAction(MapJump_20);
		//フェードイン
		SetScriptAction(FadeIn);
		//イベント確認
		SetScriptAction(Talk_30);
		SetScriptAction(SB_FadeOutEv);
		//マップ移動して消える
		SetScriptAction(SetEndEvent);
		//フェードイン
		SetScriptAction(FadeIn);
	}
	//自爆エモーション
	void Action_10()
	{
		SB_SetEmotion(m_player,2,true);
	}
	//話し掛けられて。。
	void Talk_20()
	{
		SetEvenTable(7);
	}

	//選ばれた
	void MapJump_20()
	{
		m_verse.Release();
		
		SB_LoadEventMapData(6,()=>{
			m_verse = SB_LoadChara(18, true);
			SB_SetChara(m_verse,new Vector2(21, 28), 180);
			SB_SetChara(m_player,new Vector2(22, 28), 180);
			SB_SetEventCamera(true,new Vector2(21.5f,31), true, true, true);
		});
	}
	//結果報告
	void Talk_30()
	{
		//主人公はアビス世界から救った英雄だった～
		int index = 12;

		// An arg_c of 1 picks table 32; any other value, including 0, keeps table 12.
		if(arg_c == 1) {
			//主人公はグリーンランドを救った英雄だった～
			index = 32;
		}
		
		SetEvenTable(index);
	}
	//終了
	void SetEndEvent()
	{
		m_verse.Release();
		
		SB_EndEventdMapData( ()=>{
			SB_ResetEventCamera();
		});
	}
}
