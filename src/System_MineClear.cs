/*
 * Plays a short scripted scene: after a fade, a character loaded with id 31 is placed hidden
 * beside the player, the player shows an emotion, that character warps in, the player turns to
 * face it, and event table 19 runs the dialogue. _Start only queues these steps with
 * SetScriptAction, and they run in queue order. SetStartData must run before the warp, the turn
 * and EndEvent, since those all use m_Herba.
 */
using UnityEngine;

[ScriptAttribute(14013)]
public class System_MineClear : ScriptBase
{
	
	//	開放前ヘルバ
	BlgCharController m_Herba = null;
	
	public System_MineClear(){
		
	}
	
	protected override void _Start(){
		
		//	フェードアウト
		this.SetScriptAction( FadeOut );
		
		//	初期データセット（演出用ヘルバ作成）
		this.SetScriptAction( SetStartData );
		
		//	フェードイン
		this.SetScriptAction( FadeIn );

		//	0.5秒待機
		this.SetScriptAction( WaitTime_005 );
		
		//	プレイヤー驚きキャラエモーション
		this.SetScriptAction( Action_00 );
		
		//	0.5秒待機
		this.SetScriptAction( WaitTime_005 );
		
		//	ヘルバワープ
		this.SetScriptAction( Action_01 );
		
		//	プレイヤー方向変換
		this.SetScriptAction( Action_02 );
		
		//	待機
		this.SetScriptAction( WaitTime_001 );
		
		//	ヘルバ：会話
		this.SetScriptAction( Talk_10 );
		
		//	終了
		this.SetScriptAction( FadeOut );
		
		this.SetScriptAction( EndEvent );
		this.SetScriptAction( FadeIn );
	}

	
	//---------------------------
	//	初期データのセット
	//--------------------------
	void SetStartData(){
		
		//	プレイヤー位置を取得
		IVec2 pos = MapRenderer.GetInstance().GetCellPos(m_player.GetPos());
		
		//	方向をセット
		m_player.SetDirection(BlgCharController.CharDirection.front, false);
		
		//	ヘルバ
		m_Herba = this.SB_LoadChara(31, true);
		// Offsets are in cell units from the player's cell: a player at cell (10, 4) puts it at
		// (11.5, 3.5), facing 90.
		this.SB_SetChara(m_Herba, new Vector2(pos.x+1.5f, pos.y-0.5f), 90);
		this.SB_SetHide(m_Herba, true, true);
	}
	
	//---------------------------
	//	ザ・ワールド
	//--------------------------
	void Action_00(){
		this.SB_SetEmotion(m_player, 2, true);
	}
	
	//---------------------------
	//	ヘルバをワープ
	//--------------------------
	void Action_01(){
		this.SB_CharaCtrl_WARP_CORO(m_Herba, true);
	}
	
	//---------------------------
	//	プレイヤーをヘルバの方向へ
	//--------------------------
	void Action_02(){
		this.SB_CharaCtrl_TURN( m_player, m_Herba, 0.5f, true);
	}
	
	
	//---------------------------
	//	あなたは・・・？
	//--------------------------
	void Talk_10(){
		this.SetEvenTable(19);
	}
	
	//	終了
	void EndEvent(){

		//	ヘルバを閉まって終了
		m_Herba.Release();
		
		//	プレイヤー方向変更
		m_player.SetDirection( BlgCharController.CharDirection.front, false);
		
	}
	
}
