/*
 * Loads event map 5 with m_bluebird hidden at (22, 15) and m_bibi hidden at (33, 18). The player
 * is placed at (32, 20) and walked up to (32, 19), where the camera is set. The camera scrolls to
 * (30, 13.5), and m_bluebird walks in and reacts. It then walks back with the camera, turns to the
 * player, and runs SB_PresentAction_byReciveOnly with the player before running off to (21, 18).
 * m_bibi then warps in, and dialogue from row 27 plays. SetEndEvent releases both characters,
 * clears flag 1903, and restores the map.
 */
using UnityEngine;


/// <summary>
/// CH05-5話：僕を嘆きから解き放って[EV3_20]
/// オブジェクトフラグ:0550
/// </summary>
public class CH05_005 : CH05_Common
{
	BlgCharController m_bluebird;
	BlgCharController m_bibi;


	protected override void _Start()
	{
		//暗転から開始
		SetScriptAction(SB_FadeOutMapChange);
		SetScriptAction(SetInitialise);
	}

	private void SetInitialise()
	{
		//セットアップ
		SetScriptAction(SetStartData);
		SetScriptAction(SetEventAct);
	}

	private void SetStartData()
	{
		//マップデータ読み込み
		SB_LoadEventMapData(5, () => {

			// ブルーバードを読み込む　表示はしない
			m_bluebird = SB_LoadChara(43, false);
			SB_SetChara(m_bluebird, new Vector2(22f, 15f), 180);
			SB_SetHide(m_bluebird, false, true);

			// ビビを読み込む
			m_bibi = SB_LoadChara(37);
			SB_SetChara(m_bibi, new Vector2(33f, 18f), 135);
			SB_SetHide(m_bibi, true, true);

			//主人公
			SB_SetChara(m_player, new Vector2(32f, 20f), 0);	// 上に直進させてから
			// The player starts one unit below (32, 19) and walks up to it, the same point the
			// camera is set to two lines below.
			SB_CharaCtrl_WALK(m_player, new Vector2(32f, 19f), 2f, false);


			SB_SetEventCamera(true, new Vector2(32f, 19f), true);

			// 曲再生
			SB_ChangeBgm(19);

		});
	}

	private void SetEventAct()
	{
		//イベントの処理
		SetScriptAction(FadeIn);

		SetScriptAction(Action_00);
		SetScriptAction(Action_01);
		SetScriptAction(Action_01_1);
		SetScriptAction(Action_01_2);
		SetScriptAction(Action_01_3);
		SetScriptAction(Action_02);
		SetScriptAction(Action_03);
		SetScriptAction(Action_04);
		SetScriptAction(Action_04_1);
		SetScriptAction(Action_04_2);

		SetScriptAction(WaitTime_02);

		SetScriptAction(Action_10);
		SetScriptAction(Action_11);
		SetScriptAction(Action_15);

		SetScriptAction(Talk_00);

		SetScriptAction(SB_FadeOutEv);
		SetScriptAction(SetEndEvent);
		SetScriptAction(FadeIn);

	}

	private void Action_00()
	{
		// 画面スクロールのアクションを設定する。
				SB_SetCameraScroll(new Vector2(30f, 13.5f), 3f, true);
	}

	private void Action_01()
	{
		SB_PlaySe(132);
		SB_CharaCtrl_WALK(m_bluebird, new Vector2(30f, 14f), 3.4f, true);
	}

	private void Action_01_1()
	{
		SB_SetHide(m_bluebird, false, false);
		SB_WaitTimeEx(0.4f);
	}

	private void Action_01_2()
	{
		SB_SetEmotion(m_bluebird, 2, true);
		SB_WaitTimeEx(1f);
	}

	private void Action_01_3()
	{
		SB_SetHide(m_bluebird, false, true);
		SB_CharaCtrl_NPC_MOTION(m_bluebird, 11, false);
		SB_CharaCtrl_TURN(m_bluebird, 215, 0.4f, true, true);
	}

	private void Action_02()
	{
				// Scrolls back to (32, 19), the player's walk target from setup. Meanwhile
				// m_bluebird walks to (32, 18), one unit above that spot, so that the turn in
				// Action_03 faces a nearby player.
				SB_SetCameraScroll(new Vector2(32f, 19f), 1.6f, true);
		SB_CharaCtrl_WALK(m_bluebird, new Vector2(32f, 18f), 3.4f, true);
	}

	private void Action_03()
	{
		SB_SetHide(m_bluebird, false, false);
		SB_CharaCtrl_TURN(m_bluebird, m_player, 0.3f ,true);
	}

	private void Action_04()
	{
		SB_PlaySe(132);
		SB_SetEmotion(m_bluebird, 3, true);
		SB_CharaCtrl_NPC_MOTION(m_bluebird, 4, false);
		SB_WaitTimeEx(0.8f);
	}

	private void Action_04_1()
	{
		SB_PresentAction_byReciveOnly(m_bluebird, m_player, 0x0351  ,1 ,24);
	}

	private void Action_04_2()
	{
		SB_CharaCtrl_STAY(m_bluebird, false);
	}

	private void Action_10()
	{
		SB_PlaySe(132);
		SB_SetHide(m_bluebird, false, true);
		SB_CharaCtrl_NPC_MOTION(m_bluebird, 11, false);
		SB_CharaCtrl_TURN(m_bluebird, 120, 0.3f, true, true);
	}

	private void Action_11()
	{
		SB_CharaCtrl_RUN(m_bluebird, new Vector2(21f, 18f), 7f, true);
		SB_WaitTimeEx(2f);
	}

	private void Action_15()
	{
		// m_bibi has been hidden since setup and is brought in only after m_bluebird has run off
		// in Action_11.
		SB_CharaCtrl_WARP_CORO(m_bibi);
	}

	private void Talk_00()
	{
		SetEvenTable(27);
	}

	private void SetEndEvent()
	{
		// キャラクター情報を破棄
		m_bluebird.Release();
		m_bibi.Release();

		//フラグを設定する
		EventManager.GetInstance().ResetFlag(1903);


		//次のイベントを復元する
		//シナリオ再生位置を元に戻す
		SB_EndEventdMapData(()=> {
			SB_ResetEventCamera(false);
		});
	}
}
