/*
 * Follows the same fade and dialogue sequence as CH01_008_1 but starts from row 102, and its end
 * step changes no flag, so flag 1903 keeps whatever value it had.
 */
using UnityEngine;

public class CH01_008_2 : CH01_Common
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
		SetEvenTable(102);
	}

	void SetEndEvent()
	{
	}
}
