/*
 * Fades in, shows one dialogue block from row 98 and, after fading out, sets flag 1903 before the
 * final fade-in; CH01_003 and CH01_004 are where that flag is cleared.
 */
using UnityEngine;

public class CH01_008_1 : CH01_Common
{
	//	switch差分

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
	}

	void SetEventAct()	
	{
		SetScriptAction(FadeIn);
		SetScriptAction(Action_00);
		SetScriptAction(Talk_00);
		SetScriptAction(FadeOut);
		SetScriptAction(SetEndEvent);
		SetScriptAction(FadeIn);
	}

	void Action_00()
	{
	}

	void Talk_00()
	{
		SetEvenTable(98);
	}

	void SetEndEvent()
	{
		EventManager.GetInstance().SetFlag(1903);
	}
}
