/*
 * Opens the food recipe list once the event ends; _Start does nothing.
 */
using UnityEngine;

/**
*	レシピブック
*/
[ScriptAttribute(10007)]
public class System_OpenWindow_Cook : ScriptBase
{
	
	public System_OpenWindow_Cook(){
		
	}
	
	protected override void _Start(){
	}
	
	public override void EndEventProcess(){
		HUDManager.GetInstance().recipeListActive( HUDIdRecipeTradeItem.eRecipeTradeItemType.food, null );
	}
}
