/*
 * Shows a quest offer at event end and then the quest list; with arg_c set to 1, only the list
 * opens.
 */
using UnityEngine;

/**
*	依頼
*/
[ScriptAttribute(10003)]
public class System_OpenWindow_PostNewQuest : ScriptBase
{
	
	//	依頼ID
	int		m_questId;
	
	//	clean依頼しない
	bool m_isNoQuest = false;
	
	public System_OpenWindow_PostNewQuest(){
		
	}
	
	protected override void _Start(){
		
		//	クリーン状態なら
		if( arg_c == 1){
			
			m_isNoQuest = true;
			
		} else {

			// An arg_f of 0 draws a new quest from EventManager; otherwise arg_d gives the id.
			if( arg_f == 0 ){
				
				m_questId = EventManager.GetInstance().GetNewQuest();
			} else {
				m_questId = arg_d;
			}

		}
	}

	public override void EndEventProcess()
    {
		
		
		if( m_isNoQuest ){
			HUDManager.GetInstance().questListActive((HUDRsltWnd in_result)=>{});
		}
		else{
			HUDManager.GetInstance().dlgQuestOrderActive( m_questId , OnFinished); 
		}
    }


	/// <summary>
	/// Marks the quest as received whatever result the dialog passes.
	/// </summary>
	void OnFinished( HUDRsltWnd in_result ){
		
		EventManager.GetInstance().SetQuestReceivedOrder ( m_questId );
		HUDManager.GetInstance().questListActive((HUDRsltWnd in_result2)=>{});
	}
}
