/*
 * Opens the locker storage list once the event ends; _Start has no steps of its own.
 */
using UnityEngine;

/**
*	クローゼット
*/
[ScriptAttribute(10010)]
public class System_OpenWindow_Locker : ScriptBase
{
	
	public System_OpenWindow_Locker(){
		
	}
	
	protected override void _Start(){
	}
	
	public override void EndEventProcess()
    {
        HUDManager.GetInstance().storageListActive( HUDIdItemInStorage.eStorageId.locker, false, null );
    }
}
