/*
 * Shows a three-entry windmill menu, keeps the chosen index, and opens a window for it when the
 * event ends.
 */
using UnityEngine;

/**
*	無人の風車
*/
[ScriptAttribute(10013)]
public class System_OpenWindow_Windmill : ScriptBase
{
	
	int m_nSelect;
	
	public System_OpenWindow_Windmill(){
		
	}
	
	protected override void _Start(){
			
		//	初期登録用
		SB_StartDialogWithCancel( ( int select ) => {
			
			m_nSelect = select;
			
		}, new string[]{
			"ITEM_STORAGE_TYPE_WINDMILL",
			"UI_WINDMILL_USE",
			"UII_STORAGE_USE"
		} );
		
	}
	
	public override void EndEventProcess(){
		
		// 0 opens windmill recipes and 1 the windmill storage; any other value opens nothing.
		switch( m_nSelect ){
			case 0:{
				HUDManager.GetInstance().recipeListActive( HUDIdRecipeTradeItem.eRecipeTradeItemType.windmill, null );
			}break;
			case 1:{
				HUDManager.GetInstance().storageListActive( HUDIdItemInStorage.eStorageId.windmill, false, null );
			}break;
		}
	}
}
