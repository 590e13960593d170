/*
 * Stages a talk scene on event map 8 with the character whose id is arg_a, then restores the map
 * and camera. arg_b picks the opening: 1 plays sound 85 at load, waits, then plays sound 86 before
 * fading in; 0 has the character warp in after the fade-in. arg_c names the event table used for
 * the talk.
 */
using UnityEngine;

[ScriptAttribute(12005)]
public class System_Notice : ScriptBase
{
	BlgCharController	m_chara = null;
	
	//	引数
	int		m_nCharaId;
	
	public System_Notice(){
		
	}
	
	protected override void _Start(){
			
		//	フェードアウト
		this.SetScriptAction( FadeOut );
		
		this.SetScriptAction( SetInitialise );
	}
	
	//	初期化
	void SetInitialise(){
			
		//	初期データのセット
		this.SetScriptAction( SetStartData );
		
		//	イベントアクション
		this.SetScriptAction( SetEventAct );
	}
	
	void SetStartData(){
		
		m_nCharaId = arg_a;
		

		// The setup runs in the callback once map 8 is loaded; the character faces 270 and the
		// player faces 90 at their event positions.
		SB_LoadEventMapData( 8, () => {
			
			//	マップ移動
			m_chara = SB_LoadChara( m_nCharaId , true );
			// Character 31 is loaded hidden, as in the mine scene before its warp.
			if( m_nCharaId == 31 ){
				SB_SetHide( m_chara , true , true );
			}
			SB_SetCharaEventPos( m_chara , 1, -1, 0, 270, false );
	
			SB_SetCharaEventPos( m_player , 1, 1, 0, 90, false );
			
			SB_SetEventCameraMyHouse( 13 );
			
			if( arg_b == 1 ){
				SB_PlaySe( 85 );
			}
			
		});
		
	}
	
	void SetEventAct(){

		if( arg_b == 1 ){

			//	0.1秒待機
			SetScriptAction( WaitTime_01 );
		
			//	目覚まし時計の音を鳴らす
			this.SetScriptAction( Action_00 );
		}
		
		//	フェードイン
		this.SetScriptAction( FadeIn );
		
		if( arg_b == 0 ){
			
			//	イベント中はWARPしてくる
			this.SetScriptAction( Action_10 );
		}
		
		//	見回りから帰ってきたイベント会話
		this.SetScriptAction( Talk_00 );
		
		
		//	フェードアウト
		this.SetScriptAction( SB_FadeOutEv );

		SetScriptAction( EndEvent );
	
		//	フェードイン
		this.SetScriptAction( FadeIn );
	}
	
	
	//---------------------------
	//	目覚ましの音を鳴らす
	//--------------------------
	void Action_00(){
		this.SB_PlaySe( 86 );
	}


	//---------------------------
	//	イベント中はWARPしてくる
	//--------------------------
	void Action_10(){
		this.SB_CharaCtrl_WARP_CORO( m_chara, true );
	}
	
	//---------------------
	//	会話
	//--------------------
	void Talk_00(){
		this.SetEvenTable( arg_c );
	}
	
	


	//	終了
	void EndEvent(){
		
		// Released before the event map is unloaded, and the camera resets in the unload callback.
		m_chara.Release();

		SB_EndEventdMapData( () => {
			
			//	位置を戻す
			SB_ResetEventCamera( false );
		});

	}
			
}
