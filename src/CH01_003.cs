/*
 * Clears flag 1903, which CH01_001 and CH01_008_1 set, then shows one dialogue block; Action_00 is
 * never queued.
 */
using UnityEngine;

public class CH01_003 : CH01_Common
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
		EventManager.GetInstance().ResetFlag(1903);
	}

	void SetEventAct()	
	{
		SetScriptAction(Talk_00);
	}

	void Action_00()
	{
	}

	void Talk_00()
	{
		SetEvenTable(45);
	}
}
