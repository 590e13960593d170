/*
 * Shows one dialogue block starting at row 67, with no loading, fades or end step of its own.
 */
using UnityEngine;

public class CH01_005 : CH01_Common
{
	//	switch差分

	// Use this for initialization
	protected override void _Start()
	{
		//	共通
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
		SetScriptAction(Talk_00);
	}


	void Talk_00()
	{
		SetEvenTable(67);
	}
}
