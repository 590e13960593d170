/*
 * Repeats the opening of CH05_000 on map 8. The only difference is that m_heruba is hidden at
 * offset -1 rather than -2 from event position 3. The player sleeps, m_heruba warps in, and the
 * player turns toward it. After dialogue from row 21, SetEndEvent releases m_heruba, sets flag
 * 1903, and restores the map. The camera is reset with true, where CH05_000 passes false.
 */
using UnityEngine;


/// <summary>
/// CH05-5話：最終の試練スタート[EV3_19]
/// </summary>
public class CH05_004 : CH05_Common
{
	BlgCharController m_heruba;

	protected override void _Start()
	{
		//暗転から開始
		SetScriptAction(FadeOut);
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
			SB_SetCharaEventPos(m_heruba, 3, -1, 0, 270);
			SB_SetHide(m_heruba, true, true);

			//主人公
			SB_SetCharaEventPos(m_player, 2, 0, 0, -1, true);
			// カメラは主体にセットする
			SB_SetEventCamera(false);

		});

	}

	private void SetEventAct()
	{
		//イベントの処理
		SetScriptAction(FadeIn);
		SetScriptAction(Action_00);
		SetScriptAction(Action_01);

		SetScriptAction(Talk_00);

		SetScriptAction(SB_FadeOutEv);
		SetScriptAction(SetEndEvent);
		SetScriptAction(FadeIn);
	}

	private void Action_00()
	{
		SB_CharaCtrl_SLEEP(m_player, 51, 3);
	}

	private void Action_01()
	{
		SB_CharaCtrl_WARP_CORO(m_heruba, true);
		// Here the turn gets false, where CH05_000 passes true, and the warp and the turn share
		// one step instead of two.
		SB_CharaCtrl_TURN(m_player, m_heruba, 0.4f, false);
	}

	private void Talk_00()
	{
		SetEvenTable(21);
	}

	private void SetEndEvent()
	{
		m_heruba.Release();

		//フラグを設定する
		EventManager.GetInstance().SetFlag(1903);


		//次のイベントを復元する
		//シナリオ再生位置を元に戻す
		SB_EndEventdMapData(()=> {
			SB_ResetEventCamera(true);
		});
	}
}
