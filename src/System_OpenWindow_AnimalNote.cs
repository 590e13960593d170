/*
 * Opens the livestock list when the event ends, showing birds only when arg_c is nonzero and all
 * but birds otherwise.
 */
using UnityEngine;

/**
*	アニマルノート
*/
[ScriptAttribute(10005)]
public class System_OpenWindow_AnimalNote : ScriptBase
{
	
	/// <summary>
	/// Set once in _Start from arg_c.
	/// </summary>
	bool m_isBirdHous;
	
	public System_OpenWindow_AnimalNote(){
		
	}
	
	protected override void _Start(){
		
		if( arg_c != 0 ){
			m_isBirdHous = true;
		}
		else{
			m_isBirdHous = false;
		}
	}
	
	public override void EndEventProcess()
    {
		
		HUDWndLivestockViewList.eMode mode = HUDWndLivestockViewList.eMode.ignoreBird;
		if( m_isBirdHous ){
			mode = HUDWndLivestockViewList.eMode.birdOnly;
		}
        HUDManager.GetInstance().livestockViewListActive( mode , null);
    }
}
