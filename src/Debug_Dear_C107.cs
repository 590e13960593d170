/*
 * Turns arg_a into a scene name, such as C107_005 for 5. It logs that name and chains to it when
 * the event ends.
 */
using UnityEngine;

public class Debug_Dear_C107 : ScriptBase
{
	private string debugEvent = string.Empty;

	public Debug_Dear_C107()
	{
	}

	protected override void _Start()
	{
		int eventNumber = this.arg_a;
		this.debugEvent = "C107_" + eventNumber.ToString("000");
		UnityEngine.Debug.Log("### Debug_Start::" + this.debugEvent);
	}

	public override void EndEventProcess()
	{
		base.SetAfterScript(this.debugEvent);
	}
}
