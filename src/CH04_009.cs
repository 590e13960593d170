/*
 * Plays a scripted cutscene as a queue of steps. _Start queues a map-change fade and then
 * SetInitialise, which queues SetStartData and then SetEventAct. SetStartData sets event flags,
 * marks the event as started and creates and places every character inside the map-load callback,
 * so the character fields stay null until that callback has run. SetEventAct then queues the
 * action, wait and talk steps in the order they play, ending in a flash-out. EndEventProcess
 * releases the characters and chains to CH04_010 only when the start flag was set.
 */
using UnityEngine;

public class CH04_009 : CH04_Common
{
	#region 内部変数

	/// <summary>起動フラグ</summary>
	private bool m_isStart;

	/// <summary>効果音格納</summary>
	private int m_nSech;

	/// <summary>女神</summary>
	private BlgCharController m_goddess;

	/// <summary>ヘルバ格納</summary>
	private BlgCharController m_heruba;

	/// <summary>アピス格納</summary>
	private BlgCharController m_apis;

	/// <summary>ロス格納</summary>
	private BlgCharController m_ross;

	/// <summary>エドナ格納</summary>
	private BlgCharController m_ed;

	/// <summary>セルバ格納</summary>
	private BlgCharController m_silva;

	/// <summary>テラ格納</summary>
	private BlgCharController m_terra;
	
	/// <summary>ビビ格納</summary>
	private BlgCharController m_bibi;

	/// <summary>神官格納</summary>
	private BlgCharController m_god;

	/// <summary>ヴェルス格納</summary>
	private BlgCharController m_verse;

	/// <summary>女神像格納</summary>
	private BlgCharController m_iris;

	/// <summary>ドクター格納</summary>
	private BlgCharController m_doc;

	/// <summary>アナ格納</summary>
	private BlgCharController m_ana;
	#endregion
	#region パブリックメソッド
	/// <summary>開始処理</summary>
	protected override void _Start() 
	{
		// The fade is queued ahead of SetInitialise, so it comes before any setup step.
		SetScriptAction( SB_FadeOutMapChange );
		SetScriptAction( SetInitialise );
	}

	/// <summary>初期化処理</summary>
	void SetInitialise()
	{
		// SetStartData must come first because every step queued by SetEventAct uses the
		// characters it creates.
		SetScriptAction( SetStartData );
		SetScriptAction( SetEventAct );
	}
	/// <summary>起動設定</summary>
	void SetStartData()
	{
		// EndEventProcess checks this flag before it sets flag 177, releases the characters and
		// chains to the next script; without it those steps are skipped.
		m_isStart = true;
		EventManager.GetInstance().SetFlag( 165 );
		// Flag 178 is cleared here and set again by CH04_010's EndEventProcess.
		EventManager.GetInstance().ResetFlag( 178 );
		// All character fields are assigned only inside this callback, and every later step reads
		// them.
		SB_LoadEventMapData( 6, delegate()
		{
			//各キャラ生成
			m_heruba = SB_LoadChara( 31, true );
			// The seven characters of this block stand in one row at y 28.0, spaced 0.5 apart from
			// x 20.0 to 23.0, all at angle 0.
			SB_SetChara( m_heruba, new Vector2( 21.5f, 28.0f ), 0 );
			m_apis = SB_LoadChara( 32, true );
			SB_SetChara( m_apis, new Vector2( 22.0f, 28.0f ), 0 );
			m_ross = SB_LoadChara( 33, true );
			SB_SetChara( m_ross, new Vector2( 22.5f, 28.0f ), 0 );
			m_ed = SB_LoadChara( 34, true );
			SB_SetChara( m_ed, new Vector2( 23.0f, 28.0f ), 0 );
			m_silva = SB_LoadChara( 35, true );
			SB_SetChara( m_silva, new Vector2( 21.0f, 28.0f ), 0 );
			m_terra = SB_LoadChara( 36, true );
			SB_SetChara( m_terra, new Vector2( 20.5f, 28.0f ), 0 );
			m_bibi = SB_LoadChara( 37, true );
			SB_SetChara( m_bibi, new Vector2( 20.0f, 28.0f ), 0 );
			m_goddess = SB_LoadChara( 29, true );
			// m_goddess and m_god share x 23.0 at angle 90, one unit apart on y (27.0 and 26.0);
			// Action_80 turns both back to this angle.
			SB_SetChara( m_goddess, new Vector2( 23.0f, 27.0f ), 90 );
			m_god = SB_LoadChara( 28, true );
			SB_SetChara( m_god, new Vector2( 23.0f, 26.0f ), 90 );
			m_verse = SB_LoadChara( 18, true );
			SB_SetChara( m_verse, new Vector2( 20.0f, 26.5f ), 270 );
			m_iris = SB_LoadChara( 13, true );
			SB_SetChara( m_iris, new Vector2( 20.8f, 25.0f ), 180 );
			// m_player comes from CH04_Common, so it is only positioned here and is never loaded
			// or released by this class.
			SB_SetChara( m_player, new Vector2( 22.2f,25.0f ), 180 );
			// m_doc and m_ana are loaded hidden; Action_40_1 moves them to y 21 and Action_40_2
			// makes them visible.
			m_doc = SB_LoadChara( 27, true );
		   SB_SetHide( m_doc, true, true );
			m_ana = SB_LoadChara( 9, true );
			SB_SetHide( m_ana, true, true );
			// The camera starts at (22, 27); Action_40_1 scrolls it to (22, 24), Action_50 returns
			// it here and Action_82 moves it to (22, 34).
			SB_SetEventCamera( true, new Vector2( 22.0f,27.0f ), true, true, true );
			// The music stops at load; Action_40 starts track 12 and Action_70 stops it over 3
			// seconds.
			SB_StopBgm( 1.0f );
		} );
	}
	/// <summary>行動入力</summary>
	void SetEventAct()
	{
		// Steps are queued in play order. m_nSech depends on each sound step (Action_11,
		// Action_30, Action_81) being queued before its fade-out step (Action_20, Action_31,
		// Action_82).
		SetScriptAction( WaitTime_005 );
		SetScriptAction( FadeIn );
		SetScriptAction( Action_00 );
		SetScriptAction( Talk_00 );
		SetScriptAction( Action_10 );
		SetScriptAction( Action_11 );
		SetScriptAction( WaitTime_01 );
		SetScriptAction( Talk_10 );
		SetScriptAction( Action_20 );
		SetScriptAction( Talk_20 );
		SetScriptAction( Action_30 );
		SetScriptAction( WaitTime_02 );
		SetScriptAction( Action_31 );
		SetScriptAction( WaitTime_02 );
		SetScriptAction( Talk_30 );
		SetScriptAction( Action_40 );
		SetScriptAction( WaitTime_001 );
		SetScriptAction( Action_40_1 );
		SetScriptAction( Action_40_2 );
		SetScriptAction( Action_40_3 );
		SetScriptAction( Action_40_4 );
		SetScriptAction( Talk_40 );
		SetScriptAction( Action_50_0 );
		SetScriptAction( Action_50 );
		SetScriptAction( Action_50_1 );
		SetScriptAction( Talk_50 );
		SetScriptAction( Action_51 );
		SetScriptAction( Action_60 );
		SetScriptAction( Action_61 );
		SetScriptAction( Talk_60 );
		SetScriptAction( Action_70 );
		SetScriptAction( Talk_70 );
		SetScriptAction( Action_80 );
		SetScriptAction( Action_80_1 );
		SetScriptAction( Action_80_2 );
		SetScriptAction( Action_80_3 );
		SetScriptAction( Action_81 );
		SetScriptAction( WaitTime_02 );
		SetScriptAction( Action_82 );
		SetScriptAction( WaitTime_005 );
		SetScriptAction( Action_83 );
		SetScriptAction( WaitTime_03 );
		// The flash-out ends this scene; CH04_010 opens with SB_FlashIn and starts its camera at
		// (22, 34), where Action_82 leaves this one.
		SetScriptAction( SB_FlashOutEv );
	}
	/// <summary>プレイヤーを見る</summary>
	void Action_00()
	{
		// m_iris turns toward m_player; Action_10 then turns it to the absolute angle 180, the
		// angle it was placed at.
		SB_CharaCtrl_TURN( m_iris, m_player, 0.4f, true );
	}

	/// <summary>会話開始</summary>
	void Talk_00()
	{
		SetEvenTable( 303 );
	}

	/// <summary>女神像を見る</summary>
	void Action_10()
	{
		SB_CharaCtrl_TURN( m_iris, 180.0f, 0.4f, false, true );
	}

	/// <summary>お祈り開始</summary>
	void Action_11()
	{
		//キャラをお祈りモーションさせる
		SB_CharaCtrl_NPC_MOTION( m_heruba, 12, false );
		SB_CharaCtrl_NPC_MOTION( m_apis, 12, false );
		SB_CharaCtrl_NPC_MOTION( m_ross, 12, false );
		SB_CharaCtrl_NPC_MOTION( m_ed, 12, false );
		SB_CharaCtrl_NPC_MOTION( m_silva, 12, false );
		SB_CharaCtrl_NPC_MOTION( m_terra, 12, false );
		SB_CharaCtrl_NPC_MOTION( m_bibi, 12, false );
		SB_CharaCtrl_NPC_MOTION( m_god, 12, false );
		// Only m_goddess gets motion 11 instead of the prayer motion 12; Action_80_2 repeats this
		// same set of motions.
		SB_CharaCtrl_NPC_MOTION( m_goddess, 11, false );
		SB_CharaCtrl_NPC_MOTION( m_iris, 12, false );
		SB_CharaCtrl_NPC_MOTION( m_verse, 12, false );
		SB_CharaCtrl_NPC_MOTION( m_player, 12, false );

		// The sound handle is kept so Action_20 can fade it out. Action_30 and Action_81 overwrite
		// it with their own plays.
		m_nSech = SB_PlaySe( 83 );
		// Effect 89 is centred at (21.5, 26.5), the same point used by effect 90 in Action_30 and
		// by the centre effect of Action_81.
		SB_SetMapEffect( 21.5f, 26.5f, 89, -0.5f );
	}
	/// <summary>会話開始</summary>
	void Talk_10()
	{
		SetEvenTable( 308 );
	}
	/// <summary>時間調整</summary>
	void Action_20()
	{
		// The fade and the wait both last 1 second, so the next talk starts once the sound from
		// Action_11 has faded.
		SB_FadeOutSe( m_nSech, 1.0f );
		SB_WaitTimeEx( 1.0f );
	}
	/// <summary>会話開始</summary>
	void Talk_20()
	{
		SetEvenTable( 310 );
	}
	/// <summary>女神像光(共振)</summary>
	void Action_30()
	{
		// This overwrites the handle from Action_11, which Action_20 has already faded; Action_31
		// fades this one after a WaitTime_02.
		m_nSech = SB_PlaySe( 83 );
		SB_SetMapEffect( 21.5f, 26.5f, 90, -0.5f );
	}
	/// <summary>効果音(共振)</summary>
	void Action_31()
	{
		SB_FadeOutSe( m_nSech, 2 );
	}
	/// <summary>会話開始</summary>
	void Talk_30()
	{
		SetEvenTable( 312 );
	}
	/// <summary>モーション変更</summary>
	void Action_40()
	{
		// STAY is applied to each character that was in the prayer motion except m_iris and
		// m_player, which are turned to angle 0, and m_goddess, which gets motion 13.
		SB_CharaCtrl_STAY( m_verse, false );

		SB_CharaCtrl_TURN( m_iris, 0.0f, 0.5f, false, true );
		SB_CharaCtrl_TURN( m_player, 0.0f, 0.5f, true, true );
		SB_CharaCtrl_NPC_MOTION( m_goddess, 13, false );
		SB_CharaCtrl_STAY( m_god, false );
		SB_CharaCtrl_STAY( m_heruba, false );
		SB_CharaCtrl_STAY( m_apis, false );
		SB_CharaCtrl_STAY( m_ross, false );
		SB_CharaCtrl_STAY( m_ed, false );
		SB_CharaCtrl_STAY( m_silva, false );
		SB_CharaCtrl_STAY( m_terra, false );
		SB_CharaCtrl_STAY( m_bibi, false );
		
		SB_ChangeBgm(12);
	}

	/// <summary>ドクター & アナ生成</summary>
	void Action_40_1()
	{
		// The hidden pair is placed at y 21 before the camera scroll, so they are in position when
		// Action_40_2 shows them.
		SB_SetChara( m_doc, new Vector2( 22f, 21f ), 180 );
		SB_SetChara( m_ana, new Vector2( 21f, 21f ), 180 );

		// カメラ移動
		SB_SetCameraScroll( new Vector2( 22f, 24f ), 1.0f, true, false );
		// A 0.2 second pause after starting the 1 second scroll; the pair is shown in the next
		// step.
		SB_WaitTimeEx( 0.2f );
	}
	/// <summary>ドクター & アナ表示</summary>
	void Action_40_2()
	{
		SB_SetHide( m_doc, false, false );
		SB_SetHide( m_ana, false, false );
		SB_WaitTimeEx( 0.1f );
	}
	/// <summary>間</summary>
	void Action_40_3()
	{
		SB_WaitTimeEx( 1.0f );
	}
	/// <summary>間（隙間）</summary>
	void Action_40_4()
	{
		SB_WaitTimeEx( 0.4f );
	}
	/// <summary>会話開始</summary>
	void Talk_40()
	{
		SetEvenTable( 316 );
	}
	void Action_50_0()
	{
	}

	void Action_50()
	{
		// The camera returns to its starting point (22, 27) over 1.2 seconds.
		SB_SetCameraScroll( new Vector2( 22.0f,27.0f ), 1.2f, true, true );
		// m_god and m_goddess turn to face each other; Action_80 turns both back to angle 90.
		SB_CharaCtrl_TURN( m_god, m_goddess, 0.5f, true );
		SB_CharaCtrl_TURN( m_goddess, m_god, 0.5f, true );
	}
	/// <summary>ドクター非表示</summary>
	void Action_50_1()
	{
		// Only m_doc is hidden again; m_ana stays in use for the steps that follow.
		SB_SetHide( m_doc, true, true );
	}

	void Action_51()
	{
		// m_ana is moved to (21.5, 22.8); Action_60 walks her 1.2 units along y to (21.5, 24.0).
		SB_SetChara( m_ana, new Vector2( 21.5f,22.8f ), 180 );
	}
	/// <summary>会話開始</summary>
	void Talk_50()
	{
		SetEvenTable( 323 );
	}

	void Action_60()
	{
		SB_CharaCtrl_WALK( m_ana, new Vector2( 21.5f, 24.0f ), 1.5f, true );
	}
	void Action_61()
	{
		SB_WaitTimeEx( 0.2f );
	}
	/// <summary>会話開始</summary>
	void Talk_60()
	{
		SetEvenTable( 326 );
	}
	/// <summary>女神を見る</summary>
	void Action_70()
	{
		// The music stop runs over 3 seconds, after which no track is playing for the rest of this
		// scene.
		SB_CharaCtrl_TURN( m_ana, 0.0f, 0.5f, true, true );
		SB_StopBgm(3.0f);
	}
	/// <summary>会話開始</summary>
	void Talk_70()
	{
		SetEvenTable( 329 );
	}
	void Action_80()
	{
		// These turns restore the angles the characters were placed at in SetStartData: 180 for
		// m_iris and m_player, 90 for m_god and m_goddess.
		SB_CharaCtrl_TURN( m_iris, 180.0f, 0.5f, false, true );
		SB_CharaCtrl_TURN( m_player, 180.0f, 0.5f, false, true );
		SB_CharaCtrl_TURN( m_god, 90.0f, 0.5f, false, true );
		SB_CharaCtrl_TURN( m_goddess, 90.0f, 0.5f, false, true );
		SB_CharaCtrl_TURN( m_ana, 180.0f, 0.5f, true, true );
	}
	void Action_80_1()
	{
	}
	void Action_80_2()
	{
		//キャラをお祈りモーションさせる
		SB_CharaCtrl_NPC_MOTION( m_heruba, 12, false );
		// This is the same motion set as Action_11, with m_goddess again using motion 11.
		SB_CharaCtrl_NPC_MOTION( m_apis, 12, false );
		SB_CharaCtrl_NPC_MOTION( m_ross, 12, false );
		SB_CharaCtrl_NPC_MOTION( m_ed, 12, false );
		SB_CharaCtrl_NPC_MOTION( m_silva, 12, false );
		SB_CharaCtrl_NPC_MOTION( m_terra, 12, false );
		SB_CharaCtrl_NPC_MOTION( m_bibi, 12, false );
		SB_CharaCtrl_NPC_MOTION( m_god, 12, false );
		SB_CharaCtrl_NPC_MOTION( m_goddess, 11, false );
		SB_CharaCtrl_NPC_MOTION( m_iris, 12, false );
		SB_CharaCtrl_NPC_MOTION( m_verse, 12, false );
		SB_CharaCtrl_NPC_MOTION( m_player, 12, false );	
	}
	
	void Action_80_3()
	{
	}
	/// <summary>女神像フラッシュ（共鳴）</summary>
	void Action_81()
	{
		// This is the third play stored in m_nSech; Action_82 fades it after a WaitTime_02.
		m_nSech = SB_PlaySe( 83 );
		// Four effects sit one unit away in x and y from the centre (21.5, 26.5), at (20.5, 27.5),
		// (22.5, 27.5), (20.5, 25.5) and (22.5, 25.5), and the last one sits on the centre itself.
		SB_SetMapEffect( 20.5f, 27.5f, 91, -0.5f );
		SB_SetMapEffect( 22.5f, 27.5f, 91, -0.5f );
		SB_SetMapEffect( 20.5f, 25.5f, 91, -0.5f );
		SB_SetMapEffect( 22.5f, 25.5f, 91, -0.5f );
		SB_SetMapEffect( 21.5f, 26.5f, 91, -0.5f );
	}
	/// <summary>効果音SE(共鳴)</summary>
	void Action_82()
	{
		SB_FadeOutSe( m_nSech, 2.0f );
		// The camera moves to (22, 34), the point where CH04_010 starts its camera.
		SB_SetCameraScroll( new Vector2( 22.0f, 34.0f ), 2.0f, true, true );
	}
	/// <summary>表示する</summary>
	void Action_82_1()
	{
		SB_SetHide( m_heruba, false, false );
		SB_SetHide( m_apis, false, false );
		SB_SetHide( m_ross, false, false );
		SB_SetHide( m_ed, false, false );
		SB_SetHide( m_silva, false, false );
		SB_SetHide( m_terra, false, false );
		SB_SetHide( m_bibi, false, false );
		SB_SetHide( m_goddess, false, false );
		SB_SetHide( m_god, false, false );
		SB_SetHide( m_verse, false, false );
		SB_SetHide( m_iris, false, false );
		SB_SetHide( m_player, false, false );
	}
	/// <summary>樹出現SE</summary>
	void Action_83()
	{
		// This sound's handle is not stored, so no step fades it; effect 84 is placed at (21.5,
		// 35.75), near the camera's final point.
		SB_PlaySe( 131 );
		SB_SetMapEffect( 21.5f, 35.75f, 84, -8f );
	}
	#endregion
	public override void EndEventProcess()
	{
		//起動している場合
		if ( m_isStart == true )
		{
			// Flag 177 is set only when SetStartData has run.
			EventManager.GetInstance().SetFlag( 177 );
			//リリース
			m_goddess.Release();
			// All thirteen character fields of this class are released here.
			m_heruba.Release();
			m_apis.Release();
			m_ross.Release();
			m_ed.Release();
			m_silva.Release();
			m_terra.Release();
			m_bibi.Release();
			m_god.Release();
			m_verse.Release();
			m_iris.Release();
			m_ana.Release();
			m_doc.Release();
			// This queues CH04_010 to run next.
			SetAfterScript( "CH04_010" );
		}
	}
}
