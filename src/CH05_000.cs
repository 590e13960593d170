/*
 * Opens with a map-change fade and loads event map 8. m_heruba is hidden at an offset of -2 from
 * event position 3, and the player stands at event position 2. The player is put to sleep,
 * m_heruba warps in, and the player turns toward it before two dialogue blocks play. SetEndEvent
 * then releases m_heruba, sets main flag 54, clears investigation flags, and restores the map. The
 * camera is reset only inside the callback of that restore.
 */
using UnityEngine;


/// <summary>
/// CH05-1話：哀を呼ぶ歌[EV3_15]
/// </summary>
public class CH05_000 : CH05_Common
{
	BlgCharController m_heruba;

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
		SB_LoadEventMapData(8, () => {

			//ヘルダモルト
			m_heruba = SB_LoadChara(31);
			SB_SetCharaEventPos(m_heruba, 3, -2, 0, 270);
			SB_SetHide(m_heruba, true, true);	

			//主人公
			SB_SetCharaEventPos(m_player, 2, 0, 0, -1, true);

			// カメラは主体にセットする
			SB_SetEventCamera(false);
			SB_ChangeBgm(21);
		});
	}

	private void SetEventAct()
	{
		//イベントの処理
		SetScriptAction(FadeIn);

		SetScriptAction(Action_00);
		SetScriptAction(Action_01);
		SetScriptAction(Action_02);

		// Two separate blocks start at rows 1 and 11. Each reads rows until its own end marker.
		SetScriptAction(Talk_00);
		SetScriptAction(Talk_01);

		SetScriptAction(SB_FadeOutEv);
		SetScriptAction(SetEndEvent);
		SetScriptAction(FadeIn);
	}
	private void Action_00()
	{
		SB_CharaCtrl_SLEEP(m_player, 51, 3);
	}
	//ヘルダモルト移動
	private void Action_01()
	{
		SB_CharaCtrl_WARP_CORO(m_heruba, true);
	}
	private void Action_02()
	{
		SB_CharaCtrl_TURN(m_player, m_heruba, 0.4f, true);
	}

	private void Talk_00()
	{
		SetEvenTable(1);
	}
	private void Talk_01()
	{
		SetEvenTable(11);
	}

	private void SetEndEvent()
	{
		// キャラクター情報を破棄
		m_heruba.Release();

		// メインフラグ管理
		EventManager.GetInstance().SetFlag(54);

		// 雪だるまを回収した調査フラグを全てリセットし、新ステージで調査出来るようにする
		EventManager.GetInstance().ResetFlag(1884);
		EventManager.GetInstance().ResetFlag(1889);

		// カバイロ死亡時に落ちていた調査ポイント
		EventManager.GetInstance().ResetFlag(1903);
		EventManager.GetInstance().ResetFlag(1904);
		EventManager.GetInstance().ResetFlag(1905);
		EventManager.GetInstance().ResetFlag(1906);
		EventManager.GetInstance().ResetFlag(1907);
		EventManager.GetInstance().ResetFlag(1908);
		EventManager.GetInstance().ResetFlag(1909);

		//次のイベントを復元する
		//シナリオ再生位置を元に戻す
		SB_EndEventdMapData(()=> {
			SB_ResetEventCamera(false);
		});
	}
}
