/*
 * Offers three bookshelf choices, stores the pick, and opens the matching window when the event
 * ends.
 */
using UnityEngine;

/**
*	本棚
*/
[ScriptAttribute(10009)]
public class System_OpenWindow_Bookshelf : ScriptBase
{
	
	//	選択番号
	int m_nSelect;
	
	public System_OpenWindow_Bookshelf(){
		
	}
	
	protected override void _Start(){
			
		//	初期登録用
		SB_StartDialogWithCancel( ( int select ) => {
			
			m_nSelect = select;
			
		}, new string[]{
			"HeadTitle_READ_BOOK",
			"Equipment_BOOKSHELF_RECORDS",
			"HeadTitle_TIPS"
		} );
		
	}
	
	public override void EndEventProcess(){
		// 0 opens the assets sheet list, and 1 refreshes tips before showing them in a scroll
		// list; other values, including 2, open nothing.
		switch( m_nSelect ){
			case 0:{
				HUDManager.GetInstance().assetsSheetListActive( null );
			}break;
			case 1:{
				EventManager.GetInstance().UpDataTipsDisplay();
				HUDManager.GetInstance().dlgNormalScrollListActive( string.Empty , HUDCtrlScrollList.eListType.tips , 0 , null );
			}break;
		}
	}
}
