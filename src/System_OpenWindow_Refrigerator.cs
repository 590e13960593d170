/*
 * Opens the refrigerator storage list once the event ends; _Start has no steps of its own.
 */
using UnityEngine;

/**
*	冷蔵庫
*/
[ScriptAttribute(10006)]
public class System_OpenWindow_Refrigerator : ScriptBase
{
	
	public System_OpenWindow_Refrigerator(){
		
	}
	
	protected override void _Start(){
	}
	
	public override void EndEventProcess()
    {
        HUDManager.GetInstance().storageListActive( HUDIdItemInStorage.eStorageId.refrigerator, false, null );
    }
}
