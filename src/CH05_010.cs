/// <summary>
/// Plays a morning scene on event map 8 whose dialogue depends on which character is the player's
/// partner, then chains to CH05_011. SetStartData fixes m_partnerId first. Talk_00, Talk_10 and the
/// partner load all read it, so it must be set before the map loads. Steps run in the order
/// SetEventAct hands them to SetScriptAction: door sound, fade-in, greeting, exclamations, main
/// talk, turn and fade, then map change. EndEventProcess releases the partner and names CH05_011 as
/// the next script.
/// </summary>
public class CH05_010 : CH05_Common
{
	//--------------------------
	//常時使用（外部から転送されてくる変数などは書かない）
	//--------------------------

	//--------------------------
	//一時変数
	//--------------------------
	private BlgCharController m_partner;                      //!< パートナー
	/// <summary>
	/// An id outside the ten cases in the talk switches still loads a character, but each switch
	/// then falls back to its first table.
	/// </summary>
	private int m_partnerId;                                  //!< パートナーID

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
		//パートナーIDを取得
		if (arg_f != 1)
		{
			// This is the normal path. When arg_f is 1, the debug branch takes the id from arg_c
			// instead and writes 2 into flag 183.
			m_partnerId = EventManager.GetInstance().GetPartnerID();
		}
		else
		{
			//―――　デバック用　―――
			m_partnerId = arg_c;
			//里帰りを4日目に進める。
            EventManager.GetInstance().SetFlagValue(183, 2);
		}

		//時間指定
		SB_SetTime(10, 0);

		//私服に仕様
		SB_SetCharaCloth(1, 1, true);
		// The player (id 1) and the partner get the same outfit 1; only the last argument differs
		// between the two calls.
		SB_SetCharaCloth(m_partnerId, 1, false);

		//マップの読み込みを待用処理
		SB_LoadEventMapData(8, () =>{
			//キャラ読み込み
			//パートナー
			m_partner = SB_LoadChara(m_partnerId, true);
			//セット
			SB_SetCharaEventPos(m_partner, 1, 1.0f, 0, 90, true);
			// Both use event position 1, the partner at +1.0 and the player at -1.0 on the first
			// offset, with opposite headings of 90 and 270.
			SB_SetCharaEventPos(m_player, 1, -1.0f, 0, 270, true);
			SB_SetEventCamera(true, new UnityEngine.Vector2(11.5f, 12.0f), true, true, true);
			//SE
			SB_PlaySe(85);
		});
	}

	////////////////////////
	//イベント開始
	////////////////////////
	private void SetEventAct()
	{
		//ウェイト
		SetScriptAction(WaitTime_01);

		//ドアを開ける音
		SetScriptAction(Action_00);

		//フェードイン
		SetScriptAction(FadeIn);

		//メッセージ
		SetScriptAction(Talk_00);

		//感嘆符
		SetScriptAction(Action_10);

		//メッセージ
		SetScriptAction(Talk_10);

		//プレゼント
		SetScriptAction(Action_20);
		//フェードアウト
		SetScriptAction(SB_FadeOutMapChange);
	}

	//ドアを開ける音
	private void Action_00() {
		// Played before the fade-in that SetEventAct queues next, so the sound starts while the
		// screen is still faded out.
		SB_PlaySe(86);
	}

	//声掛け
	private void Talk_00()
	{
		// The default equals the LIU case, so an unlisted id also gets 463; an ELMA partner, for
		// example, gets 471 and the conversation starts at that row.
		int table = 463;
        switch(m_partnerId)
        {
			case (int)FLAG_ID.EVENT_CHARACTER_LIU:   //リュウ
				table = 463;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_ELMA:   //エルマ
				table = 471;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_MARY:   //マリー
				table = 479;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_LUCY:   //ルーシー
				table = 487;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_IRIS:   //アイリス
				table = 496;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_TAKERU:   //ヤマト
				table = 504;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_JAKE:   //ジャック
				table = 512;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_JIN:   //ナオ
				table = 520;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_CANON:   //キャノン
				table = 528;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_VERSE:   //バース
				table = 541;
				break;
		}

		SetEvenTable(table);
	}

	//----------------------------------------------
	//アクション
	//----------------------------------------------
	//感嘆符
	private void Action_10() {
		SB_SetEmotion(m_partner, (int)BLG_EMOTION.EXCLAMATION, true);
		SB_SetEmotion(m_player, (int)BLG_EMOTION.EXCLAMATION, true);
		// Both exclamations are set first, then the script holds for 2.2 seconds before Talk_10.
		SB_WaitTimeEx(2.2f);
	}

	//メッセージ
	private void Talk_10()
	{
		// Same pattern as Talk_00: the default 552 matches LIU, and CH05_011.Talk_05 uses exactly
		// this mapping.
		int table = 552;
		switch (m_partnerId)
		{
			case (int)FLAG_ID.EVENT_CHARACTER_LIU:   //リュウ
				table = 552;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_ELMA:   //エルマ
				table = 566;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_MARY:   //マリー
				table = 578;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_LUCY:   //ルーシー
				table = 592;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_IRIS:   //アイリス
				table = 606;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_TAKERU:   //ヤマト
				table = 626;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_JAKE:   //ジャック
				table = 639;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_JIN:   //ナオ
				table = 651;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_CANON:   //キャノン
				table = 664;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_VERSE:   //バース
				table = 677;
				break;
		}

		SetEvenTable(table);
	}

	//プレゼント
	private void Action_20()
	{
		// Both characters turn to heading 0 over 0.5 seconds, then a 1-second fade-out starts
		// before SB_FadeOutMapChange.
		SB_CharaCtrl_TURN(m_partner, 0.0f, 0.5f, false, true);
		SB_CharaCtrl_TURN(m_player, 0.0f, 0.5f, false, true);
		SB_FadeOutEx(1.0f);
	}

	////////////////////////
	//イベント終了
	////////////////////////
	//終了設定
	public override void EndEventProcess()
	{
		// Releases the controller that was loaded in the SetStartData callback.
		m_partner.Release();

		// CH05_011 reads the partner id again from EventManager rather than taking it from this
		// instance.
		SetAfterScript("CH05_011");
	}
}
