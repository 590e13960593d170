/*
 * Plays a short scene on the event map that matches the current map, in which three characters
 * appear one after another and face the player. _Start queues a map-change fade and then
 * SetInitialise, which queues the placement step and then the event steps, so loading always comes
 * before the scene. SetStartData saves the player's position and, inside the map-load callback,
 * loads, hides and places the characters. The Action and Talk steps then reveal them and turn them
 * toward the player. SetEndEvent releases the three characters, resets a flag, records an
 * encyclopedia entry and puts the player back at the saved position.
 */
using UnityEngine;

public class CH02_014 : CH02_Common
{
	//プレイヤーの座標
	private Vector2 m_playerPos;
	//リオス
	private BlgCharController m_ross;
	//エルバ
	private BlgCharController m_heruba;
	//テラ
	private BlgCharController m_terra;



	//開始時に実行される関数
	protected override void _Start()
	{
		//フェードアウトで終了
		SetScriptAction(SB_FadeOutMapChange);
		//初期化
		SetScriptAction(SetInitialise);
	}

	//============================//
	//===  初期化データの登録     ===//
	//============================//
	#region 初期化

	//初期化からイベント終了まで
	void SetInitialise()
	{
		SetScriptAction(SetStartData);
		SetScriptAction(SetEventAct);
	}

	/// <summary>
	/// 開始時のマップやキャラクターの配置
	/// </summary>
	void SetStartData()
	{
		//引数なしならマップのデータになる
		int map_id = MapManager.GetInstance().GetMapID();

		// All five positions and the facing start at zero, so on map 5 or any unlisted map ID the
		// characters, the player and the camera are all placed at the origin facing 0.
		Vector2 pos1 = new Vector2();
		Vector2 pos2 = new Vector2();
		Vector2 pos3 = new Vector2();
		Vector2 pos4 = new Vector2();
		Vector2 pos5 = new Vector2();
		int dir = 0;

		switch (map_id)
		{
			// Maps 2 and 3 use the same layout, shifted. For map 2 the three characters stand in a
			// row at y 27.2 (x 43.8, 44.4, 45.8), the player stands 1.7 lower at (45.0, 25.5) and
			// the camera sits at (45.0, 27.0).
			case 2:
				pos1 = new Vector2(43.8f, 27.2f);
				pos2 = new Vector2(44.4f, 27.2f);
				pos3 = new Vector2(45.8f, 27.2f);
				pos4 = new Vector2(45.0f, 25.5f);
				pos5 = new Vector2(45.0f, 27.0f);
				dir = 0;
				break;
			case 3:
				pos1 = new Vector2(22.8f, 49.2f);
				pos2 = new Vector2(23.4f, 49.2f);
				pos3 = new Vector2(24.8f, 49.2f);
				pos4 = new Vector2(24.0f, 47.5f);
				pos5 = new Vector2(24.0f, 49.0f);
				dir = 0;
				break;
			case 5:
				break;
			// On map 6 the row runs along x 30.4 instead, with the player off to the side at x 29
			// and everyone facing 90.
			case 6:
				pos1 = new Vector2(30.4f, 27f);
				pos2 = new Vector2(30.4f, 26f);
				pos3 = new Vector2(30.4f, 25f);
				pos4 = new Vector2(29f, 26f);
				pos5 = new Vector2(30.5f, 26.4f);
				dir = 90;
				break;
		}

		//プレイヤーの座標を保存しておく
		m_playerPos = m_player.GetPos();
		//マップを読み込む
		SB_LoadEventMapData(map_id, 
		delegate()
		{
			// キャラクター読み込み
			m_heruba = SB_LoadChara(31, true);
			m_ross = SB_LoadChara(33, true);
			m_terra = SB_LoadChara(36, true);
			//非表示にしておく
			SB_SetHide( m_heruba, true ,true);
			SB_SetHide( m_ross, true ,true);
			SB_SetHide( m_terra, true ,true);
			//キャラの設置
			SB_SetChara(m_heruba, pos1, dir);
			// pos3 goes to m_ross and pos2 to m_terra, so Terra stands between Heruba and Ross.
			SB_SetChara(m_ross, pos3, dir);
			SB_SetChara(m_terra, pos2, dir);
			SB_SetChara(m_player, pos4, dir);
			//カメラ設置
			SB_SetEventCamera(true, pos5, true, true, true);
			//BGM再生
			SB_ChangeBgm(21);
		});
	}



	/// <summary>
	/// イベントの動作
	/// </summary>
	void SetEventAct()
	{
		//color透明からフェードインで画面全体を表示する
		SetScriptAction(FadeIn);
		//エルバが現れる
		SetScriptAction(Action_00);
		//プレイヤーを見るエルバ
		SetScriptAction(Action_01);
		//エルバのセリフ
		SetScriptAction(Talk_00);
		//リオスが現れる
		SetScriptAction(Action_10);
		//テラが現れる
		SetScriptAction(Action_11);
		//プレイヤーを見る二人
		SetScriptAction(Action_12);
		//リオスのテラのセリフ
		SetScriptAction(Talk_10);
		//フェードアウトで終了
		SetScriptAction(SB_FadeOutEv);
		//終了
		SetScriptAction(SetEndEvent);

		SetScriptAction(FadeIn);
	}

	#endregion 初期化

	//========================//
	//===  工程の制御メソッド ===//
	//========================//
	#region 工程



	/// <summary>
	/// エルバが現れる
	/// </summary>
	void Action_00()
	{
		SB_CharaCtrl_WARP_CORO(m_heruba, true);
	}

	/// <summary>
	/// プレイヤーを見る
	/// </summary>
	void Action_01()
	{
		SB_CharaCtrl_TURN(m_heruba, m_player, 0.4f);

		// Only the player's turn passes the trailing true argument.
		SB_CharaCtrl_TURN(m_player, m_heruba, 0.4f, true);
	}

	/// <summary>
	/// ダイアログ(エルバ)
	/// </summary>
	void Talk_00()
	{
		SetEvenTable(334);
	}

	/// <summary>
	/// リオスが現れる
	/// </summary>
	void Action_10()
	{
		SB_CharaCtrl_WARP_CORO(m_ross, true);
	}

	/// <summary>
	/// テラが現れる
	/// </summary>
	void Action_11()
	{
		SB_CharaCtrl_WARP_CORO(m_terra, true);
	}

	/// <summary>
	/// プレイヤーを見る(リオス,テラ)
	/// </summary>
	void Action_12()
	{
		SB_CharaCtrl_TURN(m_terra, m_player, 0.4f);

		SB_CharaCtrl_TURN(m_ross, m_player, 0.4f);

		SB_CharaCtrl_TURN(m_player, m_ross, 0.4f, true);
	}

	/// <summary>
	/// ダイアログ(リオス,テラ)
	/// </summary>
	void Talk_10()
	{
		SetEvenTable(342);
	}



	/// <summary>
	/// イベントの終了
	/// </summary>
	void SetEndEvent()
	{
		// The three controllers are not used after release, so this step must stay after every
		// Action step that moves or turns them.
		m_ross.Release();
		m_heruba.Release();
		m_terra.Release();
		//フラグをリセットしておく
		EventManager.GetInstance().ResetFlag(1908);
		//図鑑にキャラを登録しておく
		SB_EntryPictureBook_Chara( 33, false ) ;

		// The saved position is applied only inside this callback, after the player's map data has
		// been restored.
		SB_EndEventdMapData(delegate ()
		{
			m_player.SetPos(m_playerPos);
			//カメラをリセット
			SB_ResetEventCamera();
		});
	}
	#endregion 工程
}
