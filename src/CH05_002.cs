/*
 * Shows m_goddess on event map 13 with an effect at (9, 12), one unit above her, while the camera
 * is fixed there and the player is hidden. After one dialogue block from row 14, the scene fades
 * out with a map load. The effect handle is kept in m_hEffect only so that SetEndEvent can release
 * it.
 */
using UnityEngine;


/// <summary>
/// CH05-3話：いざ海底神殿へ！[EV3_17]
/// </summary>
public class CH05_002 : CH05_Common
{
	BlgCharController m_goddess;
	EffectHandle m_hEffect;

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
		SB_LoadEventMapData(13, () => {
			//女神　座標とキャラの向き旧データ取得
			m_goddess = SB_LoadChara(29);
			SB_SetChara(m_goddess, new Vector2(9f, 11f), 0);

			//女神に関する演出
			m_hEffect = SB_SetMapEffect(9f, 12f, 83, -0.5f);

			//主人公
			SB_SetHide(m_player, true, true);

			// カメラはParameterによって指定位置に表示する
			SB_SetEventCamera(true, new Vector2(9f, 12f), true);

		});
	}

	private void SetEventAct()
	{
		//イベントの処理
		SetScriptAction(FadeIn);

		SetScriptAction(Action_00);

		SetScriptAction(Talk_00);
		SetScriptAction(SB_FadeOutEvLoadMap);
		SetScriptAction(SetEndEvent);
		SetScriptAction(FadeIn);
	}

	private void Action_00()
	{
	}

	private void Talk_00()
	{
		SetEvenTable(14);
	}
	private void SetEndEvent()
	{
		// キャラクター情報を破棄
		m_hEffect.Release();
		// The field is cleared right after release, so the released handle is not left in it.
		m_hEffect = null;

		m_goddess.Release();

		//次のイベントを復元する
		//シナリオ再生位置を元に戻す
		SB_EndEventdMapData(8, () => {
			// The player was hidden during setup. The restore callback shows the player again on
			// map 8 at event position 3, before the camera is reset.
			SB_SetHide(m_player, false);
			SB_SetCharaEventPos(m_player, 3, 0, 0, -1, true);
			
			SB_ResetEventCamera(false);
		});
	}

}
