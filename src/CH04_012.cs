/*
 * Sets up no map or characters of its own. After the fade it plays the staff roll, then restores
 * map 8 and the scenario position. When the event ends, it puts the player in the sleeping
 * position.
 */
using UnityEngine;

/// <summary>
/// CH04-13話：最初の試練終了。2章へ[EV3_10]
/// </summary>
public class CH04_012 : CH04_Common
{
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
	}

	private void SetEventAct()
	{
		//イベントの処理
		SetScriptAction(SetEnding);
		SetScriptAction(SetEndEvent);
	}

	private void SetEnding()
	{
		SB_StaffRollProcl();
	}

	private void SetEndEvent()
	{
		//次のイベントを復元する
		//シナリオ再生位置を元に戻す
		SB_EndEventdMapData(8);
	}

	public override void EndEventProcess()
	{
		// 主人公を寝る位置にセットする
		SB_PlayerSetSleeping();
	}
}
