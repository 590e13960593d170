/*
 * Opens chapter 1: the player is hidden while a character and a map effect are placed on map 6,
 * then a timed wait and one dialogue block play. EndEventProcess unhides the player, releases both
 * and chains to CH01_001.
 */
using UnityEngine;

public class CH01_000 : CH01_Common
{
	/// <summary>
	/// Kept so EndEventProcess can release the effect created in the map-load callback.
	/// </summary>
	EffectHandle m_hEffect;
	BlgCharController m_chara;


	// Use this for initialization
	protected override void _Start()
	{
		//	共通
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
		SB_LoadEventMapData( 6, () => {
			//	カーマイン
			m_chara = SB_LoadChara(18, true);
			SB_SetChara(m_chara, new Vector2(16.0f, 20.0f), 90);
			//	フレーム
			m_hEffect = SB_SetMapEffect( 16.0f, 20.0f, 83, -0.5f);
			//	進行方向
			SB_SetHide( m_player, true, true) ;
			//	カメラ
			SB_SetEventCamera(true, new Vector2(16.0f, 20.0f), true, true, true);
		});
	}

	void SetEventAct()	
	{
		SetScriptAction(FadeIn);
		SetScriptAction(Action_00);
		SetScriptAction(Talk_00);
		SetScriptAction(WaitTime_01);
		SetScriptAction(SB_FadeOutEv);
	}

	void Action_00()
	{
		SB_WaitTimeEx(1.50f);
	}

	void Talk_00()
	{
		//	解説
		SetEvenTable(1);
	}

	public override void EndEventProcess()
	{
		SB_SetHide( m_player, false, false) ;
		m_hEffect.Release();
		m_hEffect = null;
		m_chara.Release();
		SetAfterScript ("CH01_001");
	}
}
