/// <summary>
/// Plays a night scene on event map 8 after the wedding, with partner-specific dialogue, then
/// closes the day. SetStartData fixes m_partnerId, sets both outfits to 0 and the time to 21:00,
/// and places partner and player with the same event positions as CH05_010. SetEventAct queues
/// fade-in, Talk_00, a fade-out and SetEndEvent. SetEndEvent releases the partner, marks the
/// anniversary, sets the partner's flag plus four fixed ones, ends the event map and resets the
/// camera. EndEventProcess then puts the player to sleep.
/// </summary>
public class CH05_012 : CH05_Common
{
	//--------------------------
	//常時使用（外部から転送されてくる変数などは書かない）
	//--------------------------

	//--------------------------
	//一時変数
	//--------------------------
	private BlgCharController m_partner;                      //!< パートナー
	/// <summary>
	/// Read by the outfit call, the partner load, Talk_00 and the flag switch in SetEndEvent.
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
			// Unlike in CH05_010, the debug branch here only takes arg_c and changes no flag.
			m_partnerId = EventManager.GetInstance().GetPartnerID();
		}
		else
		{
			//―――　デバック用　―――
			m_partnerId = arg_c;
		}

		//夜仕様に整える
		SB_SetCharaCloth(1, 0, true);
		// Outfit 0 for both, where CH05_010 and CH05_011 use outfit 1.
		SB_SetCharaCloth(m_partnerId, 0, false);
		//時間指定
		SB_SetTime(21, 0);

		//マップの読み込みを待用処理
		SB_LoadEventMapData(8, () => {
			//キャラ読み込み
			//パートナー
			m_partner = SB_LoadChara(m_partnerId, true);
			//セット
			SB_SetCharaEventPos(m_partner, 1, 1.0f, 0, 90, true);
			SB_SetCharaEventPos(m_player, 1, -1.0f, 0, 270, true);

			// Same camera centre (11.5, 12) as CH05_010.
			SB_SetEventCamera(true, new UnityEngine.Vector2(11.5f, 12.0f), true, true, true);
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

		//フェードアウト
		SetScriptAction(SB_FadeOutEv);

		//終了設定
		SetScriptAction(SetEndEvent);
	}

	//声掛け
	private void Talk_00()
	{
		// The default 689 matches LIU; a CANON partner, for example, starts at row 768.
		int table = 689;
		switch (m_partnerId)
		{
			case (int)FLAG_ID.EVENT_CHARACTER_LIU:   //リュウ
				table = 689;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_ELMA:   //エルマ
				table = 698;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_MARY:   //マリー
				table = 707;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_LUCY:   //ルーシー
				table = 717;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_IRIS:   //アイリス
				table = 728;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_TAKERU:   //ヤマト
				table = 738;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_JAKE:   //ジャック
				table = 748;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_JIN:   //ナオ
				table = 758;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_CANON:   //キャノン
				table = 768;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_VERSE:   //バース
				table = 779;
				break;
		}

		SetEvenTable(table);

	}

	////////////////////////
	//イベント終了
	////////////////////////
	//終了設定
	private void SetEndEvent()
	{
		//キャラ削除
		m_partner.Release();

        //結婚記念日であることを知らせるフラグ
		EventManager.GetInstance().SetAnniversaryTime(1);

        //***************必要フラグ***************//
        int flag = 1859;
        // The default 1859 matches LIU, so an unlisted id sets 1859. The ten flags run from 1859
        // to 1868 in the same order as the talk cases.
        switch (m_partnerId)
        {
            case (int)FLAG_ID.EVENT_CHARACTER_LIU:
                flag = 1859;
                break;
            case (int)FLAG_ID.EVENT_CHARACTER_ELMA:
                flag = 1860;
                break;
            case (int)FLAG_ID.EVENT_CHARACTER_MARY:
                flag = 1861;
                break;
            case (int)FLAG_ID.EVENT_CHARACTER_LUCY:
                flag = 1862;
                break;
            case (int)FLAG_ID.EVENT_CHARACTER_IRIS:
                flag = 1863;
                break;
            case (int)FLAG_ID.EVENT_CHARACTER_TAKERU:
                flag = 1864;
                break;
            case (int)FLAG_ID.EVENT_CHARACTER_JAKE:
                flag = 1865;
                break;
            case (int)FLAG_ID.EVENT_CHARACTER_JIN:
                flag = 1866;
                break;
            case (int)FLAG_ID.EVENT_CHARACTER_CANON:
                flag = 1867;
                break;
            case (int)FLAG_ID.EVENT_CHARACTER_VERSE:
                flag = 1868;
                break;
        }

        EventManager.GetInstance().SetFlag(flag);
        // These four fixed flags are set for every partner, after the partner-specific one.
        EventManager.GetInstance().SetFlag(1915);
        EventManager.GetInstance().SetFlag(1730);
        EventManager.GetInstance().SetFlag(48);
        EventManager.GetInstance().SetFlag(33);

        // Uses the overload without a map id, unlike CH05_009_1, which passes 3; the camera reset
        // runs inside the callback.
        SB_EndEventdMapData(() =>
    		{
    			//カメラのコントロールを元に戻す
    			SB_ResetEventCamera(false);
        });
    }

    //プレイヤーを寝かす
    public override void EndEventProcess()
	{
		// The partner was already released in SetEndEvent, so this step deals only with the
		// player.
		SB_PlayerSetSleeping();
	}
}
