/*
 * Turns arg_a into a scene name, such as C201_040 for 40. It logs that name and chains to it when
 * the event ends.
 */
using UnityEngine;

public class Debug_Dear_C201 : ScriptBase
{
	private string debugEvent = string.Empty;

	public Debug_Dear_C201()
	{
	}

	protected override void _Start()
	{
		int eventNumber = this.arg_a;
		this.debugEvent = "C201_" + eventNumber.ToString("000");
		UnityEngine.Debug.Log("### Debug_Start::" + this.debugEvent);
	}

	public override void EndEventProcess()
	{
		base.SetAfterScript(this.debugEvent);
	}
}
