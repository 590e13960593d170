/*
 * Shows a three-entry compost box menu, keeps the chosen index, and opens a window for it when the
 * event ends.
 */
using UnityEngine;

/**
*	堆肥箱
*/
[ScriptAttribute(10011)]
public class System_OpenWindow_Fertilizer : ScriptBase
{
	
	int m_nSelect;
	
	public System_OpenWindow_Fertilizer(){
		
	}
	
	protected override void _Start(){
			
		//	初期登録用
		SB_StartDialogWithCancel( ( int select ) => {
			
			m_nSelect = select;
			
		}, new string[]{
			"ITEM_STORAGE_TYPE_FERTILIZER",
			"UI_FERTILIZER_USE",
			"UII_STORAGE_USE"
		} );
		
	}
	
	public override void EndEventProcess(){
		
		// 0 opens fertilizer recipes and 1 the fertilizer storage; any other value opens nothing.
		switch( m_nSelect ){
			case 0:{
				HUDManager.GetInstance().recipeListActive( HUDIdRecipeTradeItem.eRecipeTradeItemType.fertilizer, null );
			}break;
			case 1:{
				HUDManager.GetInstance().storageListActive( HUDIdItemInStorage.eStorageId.fertilizer, false, null );
			}break;
		}
	}
}
