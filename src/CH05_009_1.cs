/// <summary>
/// Plays a short scene on event map 19 in which the character loaded with id 11 greets the player,
/// then returns to the field map. _Start, SetInitialise and SetEventAct each hand their steps to
/// SetScriptAction in the order listed, so m_mary is set in the SetStartData callback before
/// Action_00 and Action_02 use it. Both conversations come from chapter 5 table rows through
/// SetEvenTable. SetEndEvent releases m_mary only after the fade to the map load, and moves the
/// player inside the end callback.
/// </summary>
public class CH05_009_1 : CH05_Common
{
	//--------------------------
	//常時使用（外部から転送されてくる変数などは書かない）
	//--------------------------

	//--------------------------
	//一時変数
	//--------------------------
	private BlgCharController m_mary;


	//--------------------------
	//メソッド
	//--------------------------

	//--------------------------
	//イベント確定処理
	//--------------------------
	protected override void _Start()
	{
		//テスト時はフェードアウトしている状態で来るので。
		SetScriptAction(FadeOut);

		//初期化。
		SetScriptAction(SetInitialise);
	}

	////////////////////////
	//イベント進行
	////////////////////////
	//初期化
	private void SetInitialise()
	{
		//データセット
		SetScriptAction(SetStartData);
		//イベント
		SetScriptAction(SetEventAct);
	}

	////////////////////////
	//イベント前処理
	////////////////////////
	//データセット
	private void SetStartData()
	{
		//マップの読み込みを待用処理
		SB_LoadEventMapData(19, () =>
		{
            //キャラ読み込み
            //マリー
            m_mary = SB_LoadChara(11, true);
            //セット
            SB_SetChara(m_mary, new UnityEngine.Vector2(13.0f, 4.0f), 0);
            // The player stands two units below the character at (13, 4), with the opposite
            // heading: 180 against 0.
            SB_SetChara(m_player, new UnityEngine.Vector2(13.0f, 2.0f), 180);
            // The camera centre (13.5, 4.5) is half a unit right of and above the character's
            // spot.
            SB_SetEventCamera(true, new UnityEngine.Vector2(13.5f, 4.5f), true, true, true);
            //SE
            SB_PlaySe(59);
		});
	}

	////////////////////////
	//イベント開始
	////////////////////////
	private void SetEventAct()
	{
		//フェードイン
		SetScriptAction(FadeIn);

		//メッセージ
		SetScriptAction(Talk_00);

		//マリーお辞儀
		SetScriptAction(Action_00);
		//目を大きく
		SetScriptAction(Action_01);

		//まばたき
		SetScriptAction(WaitTime_02);
		//軽く会釈
		SetScriptAction(Action_02);

		//ウェイト
		SetScriptAction(WaitTime_01);

		//メッセージ
		SetScriptAction(Talk_10);

		//BGMやカメラの設定はこっちから
		//フェードアウト
		SetScriptAction(SB_FadeOutEvLoadMap);	//マップへ行く時は会話の後にする

		//グローバルフラグや消す対処を設定
		SetScriptAction(SetEndEvent);

		//フェードイン
		SetScriptAction(FadeIn);
	}

	//----------------------------------------------
	//メッセージ系
	//----------------------------------------------
	private void Talk_00()
	{
		// Queues rows from 448 up to the table's next end marker as one conversation.
		SetEvenTable(448);
	}

	//----------------------------------------------
	//アクション
	//----------------------------------------------
	//マリーお辞儀
	private void Action_00()
	{
		// m_mary is the actor and m_player the second argument, so SetStartData must have loaded
		// m_mary before this step runs.
		SB_PresentActionEx(m_mary, m_player, 858, 1, true, 24, true);
	}
	//目を大きく
	private void Action_01()
	{
		// Runs right after the bow, before the wait that SetEventAct queues next.
		SB_SetEmotion(m_player, (int)BLG_EMOTION.EXCLAMATION, true);
	}
	//軽く会釈
	private void Action_02()
	{
		SB_SetEmotion(m_mary, 12, true);
	}

	//メッセージ
	private void Talk_10()
	{
		// The second conversation starts at row 458 and is queued before the fade-out, so the talk
		// ends before the map load.
		SetEvenTable(458);
	}

	////////////////////////
	//イベント終了
	////////////////////////
	//終了設定
	private void SetEndEvent()
	{
		//キャラ削除
        m_mary.Release();
		//終了処理
		SB_EndEventdMapData(3, () =>
		{
			//マップに行く場合は読み込み前に持ってくるのがマスト！
			SB_SetChara(m_player, new UnityEngine.Vector2(33.0f, 32.0f), 0);

			//カメラのコントロールを元に戻す
			SB_ResetEventCamera(false);
		});
	}
}
