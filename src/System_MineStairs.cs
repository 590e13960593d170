/*
 * Asks the player to confirm a stair move; on yes it goes down a mine level when arg_c is 1 and
 * exits the mine otherwise.
 */
using UnityEngine;

[ScriptAttribute(14003)]
public class System_MineStairs : ScriptBase
{
	
	
	//	下の階へ行くかどうか
	//	true…下へいく。false…上の階に行く
	bool		m_isStarisDown;
	
	public System_MineStairs(){
		
	}
	
	protected override void _Start(){
		
		//	移動する階を決める
		string[]	msg = { string.Empty };
		if( arg_c == 1 ){

			msg = new string[]{
				
				"Mine_Msg_01",
			};
			m_isStarisDown = true;
			
		} else {
			msg = new string[]{
				
				"Mine_Msg_02",
			};
			m_isStarisDown = false;
		}

		

		//	次へ進むのを確認する
		SB_StartDialogYN( (int select) => {
			switch( select ){
			case 0: this.SetScriptAction( SetEvent_MineStairs ); break;
			case 1: this.SetScriptAction( SetEventChancel ); break;
			}
		} , msg, false );

		
	}

	//	移動しない
	void SetEventChancel(){

	}
	
	//	移動
	void SetEvent_MineStairs(){
		
		if( m_isStarisDown ){
			GameTask.GetInstance().OnDownMine();
		}
		else{
			GameTask.GetInstance().OnExitMine();
		}
		
	}
}
