/*
 * Runs a single dialogue step whose start row comes from arg_c, so the caller picks the text; the
 * setup, the end step and EndEventProcess do nothing.
 */
using UnityEngine;

public class CH00_E3 : CH00_Common
{
	//	switch差分

	// Use this for initialization
	protected override void _Start()
	{
		//	共通
		SetScriptAction( SetInitialise);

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
		SetScriptAction(SetEndEvent);
	}

	void Talk_00()
	{
		SetEvenTable(arg_c);
	}

	void SetEndEvent()
	{
	}

	public override void EndEventProcess ()
	{
	}
}
