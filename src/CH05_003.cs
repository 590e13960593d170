/*
 * Loads event map 5. m_bluebird is loaded at (22, 15) but kept out of view, and an effect is
 * placed at (30, 13.5), with the camera set to that same point. m_bluebird runs to the effect,
 * turns, plays a sound and waits. It then turns again with NPC motion 11 and runs off to (21, 18),
 * before a fade with a map load. Cleanup happens in EndEventProcess, which releases the effect and
 * m_bluebird, shows the player, and chains to CH05_004.
 */
using UnityEngine;


/// <summary>
/// CH05:4話：発見！フナ幽霊船[EV3_18]
/// </summary>
public class CH05_003 : CH05_Common
{
	EffectHandle m_hEffect;
	BlgCharController m_bluebird;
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
			
			//その先の事象イベントエフェクト
			m_hEffect = SB_SetMapEffect(30f, 13.5f, 83, -0.5f);

			//主人公
			SB_SetHide(m_player, true, true);

			// カメラの設定
			SB_SetEventCamera(true, new Vector2(30f, 13.5f), true);

			// 曲再生
			SB_ChangeBgm(18);

		});
	}

	private void SetEventAct()
	{
		//イベントの処理
		SetScriptAction(FadeIn);

		SetScriptAction(Action_00);
		SetScriptAction(Action_01_0);
		SetScriptAction(Action_01_1);
		SetScriptAction(Action_01_2);
		SetScriptAction(Action_02);
		SetScriptAction(SB_FadeOutEvLoadMap);
	}

	private void Action_00()
	{
		// The target is the effect and camera point set in SetStartData, so m_bluebird stops where
		// the camera looks.
		SB_CharaCtrl_RUN(m_bluebird, new Vector2(30f, 13.5f), 6f);
	}

	private void Action_01_0()
	{
		SB_SetHide(m_bluebird, false, false);
		SB_CharaCtrl_TURN(m_bluebird, 0f, 0.3f, true , true);
	}

	private void Action_01_1()
	{
		SB_PlaySe(132);
		SB_WaitTimeEx(2f);
	}

	private void Action_01_2()
	{
		SB_SetHide(m_bluebird, false, true);
		SB_CharaCtrl_NPC_MOTION(m_bluebird, 11, false);
		SB_CharaCtrl_TURN(m_bluebird, 90f , 0.3f, true, true);
	}

	private void Action_02()
	{
		SB_CharaCtrl_RUN(m_bluebird, new Vector2(21f, 18f), 6f);
	}

	public override void EndEventProcess()
	{
		// キャラクター情報を破棄
		m_hEffect.Release();
		m_hEffect = null;

		SB_SetHide(m_player, false);

		m_bluebird.Release();

		SetAfterScript("CH05_004");
	}
}
