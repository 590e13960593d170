/*
 * Plays a fixed scene on event map 20 with a doctor, a hidden Terra and two item sprites, then
 * leaves the player on map 3. _Start queues dialogue table 368 before the map-change fade, so that
 * dialogue runs on the current map; SetInitialise then queues loading and the event steps. The
 * doctor walks, turns and crouches while a second sprite appears, and then Terra is revealed.
 * SetEndEvent releases the sprites and characters, uses item 853 and places the player at a fixed
 * point rather than at a saved one.
 */
using UnityEngine;

/// <summary>
/// CH02 第13マップ
/// </summary>
public class CH02_015 : CH02_Common
{
	//医者
	private BlgCharController m_doc;
	//テラ
	private BlgCharController m_terra;

	//スプライトアイテム
	private BlgSprite m_iteam1;
	private BlgSprite m_iteam2;

	//------------------------//
	//---  メソッド          ---//
	//------------------------//
	#region メソッド
	//開始時に実行される関数
	protected override void _Start()
	{
		//グレーアウト
		SetScriptAction(Talk_00);
		//フェードアウトで終了
		SetScriptAction(SB_FadeOutMapChange);
		//初期化
		SetScriptAction(SetInitialise);
	}

	//グレーアウト
	void Talk_00()
	{
		SetEvenTable(368);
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
		SB_LoadEventMapData(20,
		delegate ()
		{
			//医者の読み込み
			m_doc = SB_LoadChara(27, true);
			// The doctor starts at (7, 5), walks to (7, 4) and then on to (5, 4), next to the
			// sprites at x 4.
			SB_SetChara(m_doc, new Vector2(7f, 5f), 0);

			//テラの読み込み
			m_terra = SB_LoadChara(36, true);
			//非表示にしておく
			SB_SetChara(m_terra, new Vector2(8f, 4f), 45);
			// Terra is placed before being hidden, so when Action_30 reveals her she appears at
			// (8, 4) facing 45.
			SB_SetHide(m_terra, true, true);
			//キャラの設置
			SB_SetChara(m_player, new Vector2(7f, 3f), 180);

			//永久チェスト置き場
			m_iteam1 = SB_CreateMapSpriteItem(852, new Vector2(4f, 4f), 0.3f, 0);

			//カメラ設置
			SB_SetEventCamera(true, new Vector2(7f, 5.5f), true, true, true);
			//BGM再生
			SB_ChangeBgm(13);
		});
	}

	#endregion 初期化

	/// <summary>
	/// イベントの動作
	/// </summary>
	void SetEventAct()
	{
		//color透明からフェードインで画面全体を表示する
		SetScriptAction(FadeIn);
		//ダイアログ
		SetScriptAction(Talk_10);
		//医者が歩く
		SetScriptAction(Action_20);
		//待つ時間
		SetScriptAction(WaitTime_01);
		//主人公向く
		SetScriptAction(Action_21);
		//医者向く
		SetScriptAction(Action_22);
		//宝箱置く
		SetScriptAction(Action_23);
		//待つ時間
		SetScriptAction(WaitTime_02);
		//医者向く
		SetScriptAction(Action_24);
		//ダイアログ
		SetScriptAction(Talk_20);
		//行動
		SetScriptAction(Action_30);
		//ダイアログ
		SetScriptAction(Talk_30);
		//終了
		SetScriptAction(SB_FadeOutEvLoadMap);
		SetScriptAction(SetEndEvent);

		SetScriptAction(FadeIn);
	}
	#endregion メソッド

	//-------------------//
	//---  工程        ---//
	//-------------------//
	#region スクリプト
	/// <summary>
	/// ダイアログ
	/// </summary>
	void Talk_10()
	{
		SetEvenTable(371);
	}

	/// <summary>
	/// 医者が歩く
	/// </summary>
	void Action_20()
	{
		//医者を歩かせる
		SB_CharaCtrl_WALK(m_doc, new Vector2(7f, 4f), 2f, true);
	}

	/// <summary>
	/// 主人公行動
	/// </summary>
	void Action_21()
	{
		//oは出す
		SB_SetEmotion(m_player, 11, true);
		//モーションを入力する
		SB_CharaCtrl_MOTION(m_player, 84);

		//すぐに医者を歩かせる
		SB_CharaCtrl_WALK(m_doc, new Vector2(5.0f, 4f), 2f, true);
	}

	/// <summary>
	/// 医者向く
	/// </summary>
	void Action_22()
	{
		// The doctor turns to the fixed angle 60 rather than toward another character.
		SB_CharaCtrl_TURN(m_doc, 60, 0.3f, false, true);
	}

	/// <summary>
	/// ストレージ置く
	/// </summary>
	void Action_23()
	{
		//アイテムを出す
		m_iteam2 = SB_CreateMapSpriteItem(853, new Vector2(4f, 4.9f), 0.3f, 0);
	}

	/// <summary>
	/// 医者向く
	/// </summary>
	void Action_24()
	{
		//!を出す
		SB_SetEmotion(m_doc, 3, true);
		//医者が屈む
		SB_CharaCtrl_NPC_MOTION(m_doc, 12);
	}

	/// <summary>
	/// ダイアログ
	/// </summary>
	void Talk_20()
	{
		SetEvenTable(377);
	}

	/// <summary>
	/// 行動
	/// </summary>
	void Action_30()
	{
		//テラを出しておく
		SB_CharaCtrl_WARP_CORO(m_terra, true);
	}

	/// <summary>
	/// ダイアログ
	/// </summary>
	void Talk_30()
	{
		SetEvenTable(379);
	}

	/// <summary>
	/// イベントの終了
	/// </summary>
	void SetEndEvent()
	{
		//スプライト
		SB_ReleaseMapSprite(m_iteam1);
		// m_iteam2 is set only in Action_23, so that step has to stay queued before this release.
		SB_ReleaseMapSprite(m_iteam2);
		//人を消す
		m_doc.Release();
		m_terra.Release();
		//アイテムを使用しておく
		SB_UseItem(853, 1);
		//プレイヤーの位置
		SB_EndEventdMapData(3, delegate ()
		{
			// Puts the player at (5, 51) facing 0 on map 3, whatever their position was before the
			// event.
			SB_SetChara(m_player, new Vector2(5f, 51f), 0);
			//カメラをリセット
			SB_ResetEventCamera();
		});

	}
	#endregion 工程
}
