/*
 * Opens the building craft window for the building given by arg_c when the event ends.
 */
using UnityEngine;

/**
*	建物修理
*/
[ScriptAttribute(10012)]
public class System_OpenWindow_RepairBuiling : ScriptBase
{
	
	public System_OpenWindow_RepairBuiling(){
		
	}
	
	protected override void _Start(){
	}
	
	public override void EndEventProcess()
    {
        HUDManager.GetInstance().craftBuildingActive( arg_c, null );
    }
}
