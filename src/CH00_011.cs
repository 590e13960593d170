/*
 * Plays a short scene: after a fade-out the event map and a second character are loaded, and two
 * dialogue blocks run around a motion step that attaches item 850 to the player. The ending
 * detaches that item, releases the character and names CH00_012 as the script to run next.
 */
using UnityEngine;

public class CH00_011 : CH00_Common
{
	//	switch差分
	BlgCharController m_chara;

	/// <summary>
	/// Handle returned by the attach in Action_10 and needed in EndEventProcess to detach the same
	/// item.
	/// </summary>
	BlgSprite m_holditem;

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
		SB_LoadEventMapData( 16, () => {
		//	アルパカ
		m_chara = SB_LoadChara(9, true);
		SB_SetChara(m_chara, new Vector2(4.0f, 5.0f), 270);

		//	進行方向
		SB_SetChara(m_player, new Vector2(6.0f, 5.0f), 90);
		//	カメラ
		SB_SetEventCamera(true, new Vector2(5.5f, 6.0f), true, true, true);
		});
	}

	void SetEventAct()	
	{
		SetScriptAction(FadeIn);
		SetScriptAction(Talk_00);
		SetScriptAction(Action_10);
		SetScriptAction(Talk_10);
		SetScriptAction(SB_FadeOutEv);
	}

	void Talk_00()
	{
		SetEvenTable(118);
	}

	void Action_10()
	{
		SB_CharaCtrl_MOTION( m_player, 63,  true);
		m_holditem = SB_CharaCtrl_AttachItem(m_player, 850, 0.5f);
	}

	void Talk_10()
	{
		SetEvenTable(120);
	}

	public override void EndEventProcess()
	{
		SB_CharaCtrl_DettachItem( m_player, m_holditem) ;
		m_chara.Release();
		SetAfterScript ("CH00_012");

	}
}
