/*
 * Queues an empty Action_00 and then one dialogue block starting at row 76; nothing is loaded,
 * faded or released here.
 */
using UnityEngine;

public class CH01_006 : CH01_Common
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
		SetScriptAction(Action_00);
		SetScriptAction(Talk_00);
	}

	void Action_00()
	{
	}

	void Talk_00()
	{
		SetEvenTable(76);
	}
}
