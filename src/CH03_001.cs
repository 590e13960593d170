/*
 * Stages a photo countdown on event map 13: the player walks toward three characters, table 53
 * runs, the music stops, the three play motion 12 with sound 66 and effect 42, and after a second
 * sound and effect the music changes and table 81 plays. m_nSech and m_hEffect carry handles from
 * Action_10 to the steps that stop them; the three flags set at the end are cleared again by
 * CH03_002.
 */
using UnityEngine;

public class CH03_001 : CH03_Common {

	BlgCharController m_verse;
	BlgCharController m_canon;
	BlgCharController m_lucy;
	EffectHandle m_hEffect;
	
	//現像タイプライタ
	int m_nSech;
	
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
		SB_LoadEventMapData(13,()=>{
			//カノン
			m_canon = SB_LoadChara(17, true);
			SB_SetChara(m_canon,new Vector2(10.5f, 8f), 90);
			
			m_lucy = SB_LoadChara(12, true);
			SB_SetChara(m_lucy,new Vector2(7.5f, 8f), 270);
			
			m_verse = SB_LoadChara(18, true);
			SB_SetChara(m_verse,new Vector2(9, 9.2f), 0);
			SB_SetChara(m_player,new Vector2(9, 3), 180);
			SB_SetEventCamera(true,new Vector2(9,9), true, true, true);
			
			//スタート前に話しかけてきます
			SB_CharaCtrl_WALK(m_player, new Vector2(9f,6.3f), 3, false);
		});
	}
	
	//start!!!!!!!!!!!
	void SetEventAct()
	{
		//フェードイン
		SetScriptAction(FadeIn);
		
		//話をしてきます
		SetScriptAction(Action_00);
		//話をしてきます
		SetScriptAction(WaitTime_01);
		//話をしてきます
		SetScriptAction(Talk_00);
		//カウントダウン
		SetScriptAction(Action_05);
		
		//カウントダウン
		SetScriptAction(Action_10);
		//カウントダウン
		SetScriptAction(WaitTime_01);
		//カウントダウン
		SetScriptAction(Action_11);
		//カウントダウン
		SetScriptAction(WaitTime_03);
		//写真がゴゴゴゴってなる
		SetScriptAction(Action_12);
		//バルディバが興奮！
		SetScriptAction(Talk_10);
		//おしまい
		SetScriptAction(SB_FadeOutEv);
		
		//マップ移動して消える
		SetScriptAction(SetEndEvent);
		//フェードイン
		SetScriptAction(FadeIn);
	}
	/// <summary>
	/// Has no body, so this step only holds its place before WaitTime_01.
	/// </summary>
	void Action_00()
	{
	}
	//話し掛けられて。。
	void Talk_00()
	{
		SetEvenTable(53);
	}
	//カウントダウン
	void Action_05()
	{
		//BGM消す
		SB_StopBgm( 0.6f );
		// Waits the same 0.6 used for the stop, so the countdown begins after the music has gone.
		SB_WaitTimeEx(0.6f);
	}
	//カウントダウン
	void Action_10()
	{
		SB_CharaCtrl_NPC_MOTION( m_canon, 12, false );
		SB_CharaCtrl_NPC_MOTION( m_lucy, 12, false );
		SB_CharaCtrl_NPC_MOTION( m_verse, 12, false );
		//キタロウゥゥゥゥゥゥ
		m_nSech = SB_PlaySe(66);
		m_hEffect = SB_SetMapEffect(9,8, 42 , -0.5f );
	}
	//カウントしました
	void Action_11()
	{
		//SEフェードアウト。写真撮ったよねっ！てＳＥ
		SB_FadeOutSe( m_nSech , 0.5f );
		SB_PlaySe(100);
		SB_SetMapEffect(9,8, 86 , -0.5f );
	}
	//写真がゴゴゴゴってなる
	void Action_12()
	{
		// Releases effect 42 from Action_10 and clears the handle; effect 86 from Action_11 was
		// never stored, so it is not released here.
		m_hEffect.Release();
		m_hEffect = null;
		//そしてバルディバが興奮！
		SB_PlayBgm(22,0.6f);
		SB_WaitTimeEx(0.6f);
	}
	//そしてバルディバが興奮！
	void Talk_10()
	{
		SetEvenTable(81);
	}
	//終了
	void SetEndEvent()
	{
		m_verse.Release();
		m_canon.Release();
		m_lucy.Release();
		EventManager.GetInstance().SetFlag(1888);//画像入手
		EventManager.GetInstance().SetFlag(1883);//課題開始
		EventManager.GetInstance().SetFlag(1889);//結果発表
		SB_EndEventdMapData(()=>{
			SB_ResetEventCamera();
		});
	}
}
