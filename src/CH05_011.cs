/*
 * Plays the wedding scene for the player and the chosen partner on event map 7, with a character
 * of id 19 at the front and a crowd of guests that changes with the partner. _Start fixes
 * m_partnerId and hands over SetEvent_Wedding, which queues the map-change fade, SetStartData and
 * SetEventAct. SetStartData loads everyone inside the map-load callback, adds each guest to
 * m_charCtrlList and seats the guests by partner; Action_23 and EndEventProcess later walk that
 * list. EndEventProcess acts only if SetStartData set m_isStart; it updates two flags, releases
 * every loaded character and chains to CH05_012.
 */
using System.Collections.Generic;

public class CH05_011 : CH05_Common
{
	//--------------------------
	//常時使用（外部から転送されてくる変数などは書かない）
	//--------------------------

	//--------------------------
	//一時変数
	//--------------------------
	private BlgCharController m_partner;                      //!< パートナー
	/// <summary>
	/// Set once in _Start and read by the load, seating, talk and flag switches.
	/// </summary>
	private int m_partnerId;                                  //!< パートナーID
	/// <summary>
	/// Loaded with id 19 in SetStartData and released in EndEventProcess. It is not in
	/// m_charCtrlList, so Action_23 gives it its motion separately.
	/// </summary>
	private BlgCharController m_father;
	/// <summary>
	/// Holds every guest loaded for this partner, each once, in load order; the partner and
	/// m_father are kept out. It is cleared at the start of the load callback and again after
	/// release.
	/// </summary>
	private List< BlgCharController > m_charCtrlList = new List< BlgCharController >();    //!< 登場人物リスト
	/// <summary>
	/// Set true at the start of SetStartData; until then, EndEventProcess does nothing.
	/// </summary>
	private bool m_isStart;
	/// <summary>
	/// SetStartData overwrites all three positions before they are used: groom (21, 17.5), bride
	/// (20, 17.5), m_father (22, 18).
	/// </summary>
	private UnityEngine.Vector2 m_posGroom = new UnityEngine.Vector2();
	private UnityEngine.Vector2 m_posBride = new UnityEngine.Vector2();
	private UnityEngine.Vector2 m_posFather = new UnityEngine.Vector2();


	// ヴァース
	private BlgCharController m_verse;
	// アイリス
	private BlgCharController m_iris;
	// アナ
	private BlgCharController m_ana;
	// エルマ
	private BlgCharController m_elma;
	// ボブ
	private BlgCharController m_bob;
	// ガンジ
	private BlgCharController m_ganji;
	// マリー
	private BlgCharController m_mary;
	// ルーシー
	private BlgCharController m_lucy;
	// キャノン
	private BlgCharController m_canon;
	// サラ
	private BlgCharController m_sara;
	// ヤマト
	private BlgCharController m_takeru;
	// ジャック
	private BlgCharController m_jake;
	// ナオ
	private BlgCharController m_jin;
	// ベス
	private BlgCharController m_beth;
	// ダン
	private BlgCharController m_dan;
	// 牛
	private BlgCharController m_cow;

	//再生したSE番号
	private int m_seNo = 0;

	//--------------------------
	//メソッド
	//--------------------------

	//--------------------------
	//イベント確定処理
	//--------------------------
	protected override void _Start()
	{
		//パートナーIDを取得
		if (arg_f != 1)
		{
			// The normal path takes the partner from EventManager. Only the debug branch sets the
			// outfits here; on the normal path, CH05_010 has already set the same outfit before
			// chaining here.
			m_partnerId = EventManager.GetInstance().GetPartnerID();
		}
		else
		{
			//―――　デバック用　―――
			m_partnerId = arg_c;
			//私服に仕様
			SB_SetCharaCloth(1, 1, true);
			SB_SetCharaCloth(m_partnerId, 1, false);
		}

		// All scene work is deferred to SetEvent_Wedding, so the id is already known when any load
		// step runs.
		SetScriptAction(SetEvent_Wedding);

	}

	/// <summary>
	/// The map-change fade is queued first, so loading and seating happen behind it. SetStartData
	/// must come before SetEventAct because every action uses controllers it loads.
	/// </summary>
	private void SetEvent_Wedding()
	{
		//フェードしながらマップチェンジ
		SetScriptAction(SB_FadeOutMapChange);

		//データセット
		SetScriptAction(SetStartData);

		//イベント
		SetScriptAction(SetEventAct);
	}

	/// <summary>
	/// Picks the same starting rows as CH05_010.Talk_10; any unlisted id falls back to 552.
	/// </summary>
	private void Talk_05()
	{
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

	////////////////////////
	//イベント前処理
	////////////////////////
	//データセット
	private void SetStartData()
	{
		// Marks that loading has begun, which allows EndEventProcess to release characters and
		// change flags.
		m_isStart = true;
		// The camera centre (21, 18) lies between the groom (21, 17.5) and m_father (22, 18);
		// Action_30 places its map effect at the same 21, 18.
		UnityEngine.Vector2 camera_pos = new UnityEngine.Vector2(21.0f, 18.0f);
		m_posFather = new UnityEngine.Vector2(22, 18);
		m_posGroom = new UnityEngine.Vector2(21.0f, 17.5f);
		m_posBride = new UnityEngine.Vector2(20.0f, 17.5f);


		//時間指定
		SB_SetTime(13, 0);

		//マップの読み込みを待用処理
		SB_LoadEventMapData(7, () =>{

            // Empties earlier entries so that each guest appears once per load.
            m_charCtrlList.Clear();

			//キャラ読み込み
            //パートナー
            m_partner = SB_LoadChara(m_partnerId, true);
			//父
			m_father = SB_LoadChara(19, true);
			//カップルのメンバー
			//アナ
			if (m_partnerId != 9)
			{
				m_ana = SB_LoadChara(9, true);
				m_charCtrlList.Add(m_ana);
			}
			else
			{	//ベス
				m_beth = SB_LoadChara(23, true);
				m_dan = SB_LoadChara(24, true);
				m_charCtrlList.Add(m_beth);
				m_charCtrlList.Add(m_dan);
			}
			//エルマ
			if (m_partnerId != 10)
			{
				m_elma = SB_LoadChara(10, true);
				m_charCtrlList.Add(m_elma);
			}
			else
			{	//ボブ
				// Id 20 is loaded in three branches (partner 10, 13 or 15). Only one can match, so
				// m_bob is loaded at most once.
				m_bob = SB_LoadChara(20, true);
				m_charCtrlList.Add(m_bob);
			}
			//マリー
			if (m_partnerId != 11)
			{
				m_mary = SB_LoadChara(11, true);
				m_charCtrlList.Add(m_mary);
			}
			else
			{	//ベス
				// Ids 21 and 23 both stand in when the partner is 11. Id 23 is also loaded by the
				// 9 and 16 branches, but never more than once per run.
				m_ganji = SB_LoadChara(21, true);
				m_beth = SB_LoadChara(23, true);
				m_charCtrlList.Add(m_ganji);
				m_charCtrlList.Add(m_beth);

			}
			//ルシー
			if (m_partnerId != 12)
			{
				m_lucy = SB_LoadChara(12, true);
				m_charCtrlList.Add(m_lucy);
			}
			//アイリス
			if (m_partnerId != 13)
			{
				m_iris = SB_LoadChara(13, true);
				m_charCtrlList.Add(m_iris);
			}
			else
			{	//ボブとモウ
				m_cow = SB_LoadChara(44, true);
				m_charCtrlList.Add(m_cow);
				m_bob = SB_LoadChara(20, true);
				m_charCtrlList.Add(m_bob);

			}
			//ヤマト
			if (m_partnerId != 14)
			{
				m_takeru = SB_LoadChara(14, true);
				m_charCtrlList.Add(m_takeru);
			}
			else
			{	//サラ
				m_sara = SB_LoadChara(22, true);
				m_charCtrlList.Add(m_sara);
			}
			//ジャック
			if (m_partnerId != 15)
			{
				m_jake = SB_LoadChara(15, true);
				m_charCtrlList.Add(m_jake);
			}
			else
			{	//ボブ
				m_bob = SB_LoadChara(20, true);
				m_charCtrlList.Add(m_bob);
			}
			//ナオ
			if (m_partnerId != 16)
			{
				m_jin = SB_LoadChara(16, true);
				m_charCtrlList.Add(m_jin);
			}
			else
			{	//ベス
				m_beth = SB_LoadChara(23, true);
				m_dan = SB_LoadChara(24, true);
				m_charCtrlList.Add(m_beth);
				m_charCtrlList.Add(m_dan);
			}
			//キャノン
			if (m_partnerId != 17)
			{
				m_canon = SB_LoadChara(17, true);
				m_charCtrlList.Add(m_canon);
			}
            //バース
			if (m_partnerId != 18)
			{
				// A worked count: partner 12 gives nine guests (9, 10, 11, 13, 14, 15, 16, 17,
				// 18), while partner 9 gives eleven, since ids 23 and 24 replace 9.
				m_verse = SB_LoadChara(18, true);
				m_charCtrlList.Add(m_verse);
			}

			//セット
			SB_SetChara(m_father, m_posFather, 0);
			// Groom and bride stand side by side, one unit apart, both facing 180, while m_father
			// at (22, 18) faces 0, the opposite way.
			SB_SetChara(m_partner, m_posGroom, 180);
			SB_SetChara(m_player, m_posBride, 180);

			//相手ごとに友人配置
			switch (m_partnerId)
			{
				//アナ
				case (int)FLAG_ID.EVENT_CHARACTER_ANA:
					// Seating follows one grid in every case: a row at y 15.5 faces 180, a column
					// at x 23.5 faces 90, and a column near x 17 to 18 faces 270.
					SB_SetChara(m_jin, new UnityEngine.Vector2(19.5f, 15.5f), 180);
					SB_SetChara(m_beth, new UnityEngine.Vector2(20.5f, 15.5f), 180);
					SB_SetChara(m_dan, new UnityEngine.Vector2(21.5f, 15.5f), 180);
					SB_SetChara(m_elma, new UnityEngine.Vector2(23.5f, 18.5f), 90);
					SB_SetChara(m_takeru, new UnityEngine.Vector2(23.5f, 17.5f), 90);
					SB_SetChara(m_mary, new UnityEngine.Vector2(23.5f, 16.5f), 90);
					SB_SetChara(m_jake, new UnityEngine.Vector2(23.5f, 15.5f), 90);
					SB_SetChara(m_verse, new UnityEngine.Vector2(17.5f, 18.5f), 270);
					SB_SetChara(m_lucy, new UnityEngine.Vector2(17.5f, 17.5f), 270);
					SB_SetChara(m_canon, new UnityEngine.Vector2(17.5f, 16.5f), 270);
					SB_SetChara(m_iris, new UnityEngine.Vector2(17.5f, 15.5f), 270);
					break;
				//エルマ
				case (int)FLAG_ID.EVENT_CHARACTER_ELMA:
					// Here and in several later cases, the 270 column is staggered between x 17.0
					// and 18.0 instead of standing in one line at 17.5.
					SB_SetChara(m_bob, new UnityEngine.Vector2(20.5f, 15.5f), 180);
					SB_SetChara(m_jin, new UnityEngine.Vector2(23.5f, 18.5f), 90);
					SB_SetChara(m_takeru, new UnityEngine.Vector2(23.5f, 17.5f), 90);
					SB_SetChara(m_mary, new UnityEngine.Vector2(23.5f, 16.5f), 90);
					SB_SetChara(m_ana, new UnityEngine.Vector2(23.5f, 15.5f), 90);
					SB_SetChara(m_verse, new UnityEngine.Vector2(18.0f, 18f), 270);
					SB_SetChara(m_lucy, new UnityEngine.Vector2(17.0f, 18.5f), 270);
					SB_SetChara(m_canon, new UnityEngine.Vector2(17.0f, 17.5f), 270);
					SB_SetChara(m_iris, new UnityEngine.Vector2(18.0f, 17.0f), 270);
					SB_SetChara(m_jake, new UnityEngine.Vector2(18.0f, 16.0f), 270);
					break;
				//マリー
				case (int)FLAG_ID.EVENT_CHARACTER_MARY:
					SB_SetChara(m_ganji, new UnityEngine.Vector2(21f, 15.5f), 180);
					SB_SetChara(m_beth, new UnityEngine.Vector2(20f, 15.5f), 180);
					SB_SetChara(m_takeru, new UnityEngine.Vector2(23.5f, 18.5f), 90);
					SB_SetChara(m_ana, new UnityEngine.Vector2(23.5f, 17.5f), 90);
					SB_SetChara(m_jin, new UnityEngine.Vector2(23.5f, 16.5f), 90);
					SB_SetChara(m_elma, new UnityEngine.Vector2(23.5f, 15.5f), 90);
					SB_SetChara(m_verse, new UnityEngine.Vector2(18.0f, 18.0f), 270);
					SB_SetChara(m_lucy, new UnityEngine.Vector2(17.0f, 18.5f), 270);
					SB_SetChara(m_canon, new UnityEngine.Vector2(17.0f, 17.5f), 270);
					SB_SetChara(m_iris, new UnityEngine.Vector2(18.0f, 17.0f), 270);
					SB_SetChara(m_jake, new UnityEngine.Vector2(18.0f, 16.0f), 270);
					break;
				//ルーシー
				case (int)FLAG_ID.EVENT_CHARACTER_LUCY:
					// This case seats nine guests: two in the front row, four at x 23.5 and three
					// at x 17.5.
					SB_SetChara(m_verse, new UnityEngine.Vector2(21f, 15.5f), 180);
					SB_SetChara(m_canon, new UnityEngine.Vector2(20f, 15.5f), 180);
					SB_SetChara(m_elma, new UnityEngine.Vector2(23.5f, 18.5f), 90);
					SB_SetChara(m_jin, new UnityEngine.Vector2(23.5f, 17.5f), 90);
					SB_SetChara(m_takeru, new UnityEngine.Vector2(23.5f, 16.5f), 90);
					SB_SetChara(m_mary, new UnityEngine.Vector2(23.5f, 15.5f), 90);
					SB_SetChara(m_ana, new UnityEngine.Vector2(17.5f, 18.0f), 270);
					SB_SetChara(m_iris, new UnityEngine.Vector2(17.5f, 17.0f), 270);
					SB_SetChara(m_jake, new UnityEngine.Vector2(17.5f, 16f), 270);
					break;
				//アイリス
				case (int)FLAG_ID.EVENT_CHARACTER_IRIS:
					// Three guests fill the front row here, at x 19.5, 20.5 and 21.5.
					SB_SetChara(m_cow, new UnityEngine.Vector2(19.5f, 15.5f), 180);
					SB_SetChara(m_elma, new UnityEngine.Vector2(20.5f, 15.5f), 180);
					SB_SetChara(m_bob, new UnityEngine.Vector2(21.5f, 15.5f), 180);
					SB_SetChara(m_takeru, new UnityEngine.Vector2(23.5f, 18.5f), 90);
					SB_SetChara(m_jin, new UnityEngine.Vector2(23.5f, 17.5f), 90);
					SB_SetChara(m_mary, new UnityEngine.Vector2(23.5f, 16.5f), 90);
					SB_SetChara(m_jake, new UnityEngine.Vector2(23.5f, 15.5f), 90);
					SB_SetChara(m_verse, new UnityEngine.Vector2(17.5f, 18.5f), 270);
					SB_SetChara(m_lucy, new UnityEngine.Vector2(17.5f, 17.5f), 270);
					SB_SetChara(m_canon, new UnityEngine.Vector2(17.5f, 16.5f), 270);
					SB_SetChara(m_ana, new UnityEngine.Vector2(17.5f, 15.5f), 270);
					break;
				//タケル
				case (int)FLAG_ID.EVENT_CHARACTER_TAKERU:
					// Only one guest is in the front row, at x 20.5.
					SB_SetChara(m_sara, new UnityEngine.Vector2(20.5f, 15.5f), 180);
					SB_SetChara(m_elma, new UnityEngine.Vector2(23.5f, 18.5f), 90);
					SB_SetChara(m_jin, new UnityEngine.Vector2(23.5f, 17.5f), 90);
					SB_SetChara(m_jake, new UnityEngine.Vector2(23.5f, 16.5f), 90);
					SB_SetChara(m_mary, new UnityEngine.Vector2(23.5f, 15.5f), 90);
					SB_SetChara(m_verse, new UnityEngine.Vector2(18.0f, 18.0f), 270);
					SB_SetChara(m_lucy, new UnityEngine.Vector2(17.0f, 18.5f), 270);
					SB_SetChara(m_canon, new UnityEngine.Vector2(17.0f, 17.5f), 270);
					SB_SetChara(m_iris, new UnityEngine.Vector2(18.0f, 17.0f), 270);
					SB_SetChara(m_ana, new UnityEngine.Vector2(18.0f, 16.0f), 270);
					break;
				//ジャック
				case (int)FLAG_ID.EVENT_CHARACTER_JAKE:
					SB_SetChara(m_elma, new UnityEngine.Vector2(20f, 15.5f), 180);
					SB_SetChara(m_bob, new UnityEngine.Vector2(21f, 15.5f), 180);
					SB_SetChara(m_takeru, new UnityEngine.Vector2(23.5f, 18.5f), 90);
					SB_SetChara(m_jin, new UnityEngine.Vector2(23.5f, 17.5f), 90);
					SB_SetChara(m_ana, new UnityEngine.Vector2(23.5f, 16.5f), 90);
					SB_SetChara(m_mary, new UnityEngine.Vector2(23.5f, 15.5f), 90);
					SB_SetChara(m_verse, new UnityEngine.Vector2(17.5f, 18.5f), 270);
					SB_SetChara(m_lucy, new UnityEngine.Vector2(17.5f, 17.5f), 270);
					SB_SetChara(m_canon, new UnityEngine.Vector2(17.5f, 16.5f), 270);
					SB_SetChara(m_iris, new UnityEngine.Vector2(17.5f, 15.5f), 270);
					break;
				//ナオ
				case (int)FLAG_ID.EVENT_CHARACTER_JIN:
					SB_SetChara(m_beth, new UnityEngine.Vector2(20f, 15.5f), 180);
					SB_SetChara(m_dan, new UnityEngine.Vector2(21f, 15.5f), 180);
					SB_SetChara(m_elma, new UnityEngine.Vector2(23.5f, 18.5f), 90);
					SB_SetChara(m_takeru, new UnityEngine.Vector2(23.5f, 17.5f), 90);
					SB_SetChara(m_jake, new UnityEngine.Vector2(23.5f, 16.5f), 90);
					SB_SetChara(m_mary, new UnityEngine.Vector2(23.5f, 15.5f), 90);
					SB_SetChara(m_verse, new UnityEngine.Vector2(18.0f, 18.0f), 270);
					SB_SetChara(m_lucy, new UnityEngine.Vector2(17.0f, 18.5f), 270);
					SB_SetChara(m_canon, new UnityEngine.Vector2(17.0f, 17.5f), 270);
					SB_SetChara(m_iris, new UnityEngine.Vector2(18.0f, 17.0f), 270);
					SB_SetChara(m_ana, new UnityEngine.Vector2(18.0f, 16.0f), 270);
					break;
				//キャノン
				case (int)FLAG_ID.EVENT_CHARACTER_CANON:
					SB_SetChara(m_verse, new UnityEngine.Vector2(20, 15.5f), 180);
					SB_SetChara(m_lucy, new UnityEngine.Vector2(21, 15.5f), 180);
					SB_SetChara(m_elma, new UnityEngine.Vector2(23.5f, 18.5f), 90);
					SB_SetChara(m_takeru, new UnityEngine.Vector2(23.5f, 17.5f), 90);
					SB_SetChara(m_mary, new UnityEngine.Vector2(23.5f, 16.5f), 90);
					SB_SetChara(m_jake, new UnityEngine.Vector2(23.5f, 15.5f), 90);
					SB_SetChara(m_ana, new UnityEngine.Vector2(17.5f, 18.0f), 270);
					SB_SetChara(m_iris, new UnityEngine.Vector2(17.5f, 17.0f), 270);
					SB_SetChara(m_jin, new UnityEngine.Vector2(17.5f, 16.0f), 270);
					break;
				//バース
				case (int)FLAG_ID.EVENT_CHARACTER_VERSE:
					SB_SetChara(m_canon, new UnityEngine.Vector2(20, 15.5f), 180);
					SB_SetChara(m_lucy, new UnityEngine.Vector2(21, 15.5f), 180);
					SB_SetChara(m_elma, new UnityEngine.Vector2(23.5f, 18.5f), 90);
					SB_SetChara(m_takeru, new UnityEngine.Vector2(23.5f, 17.5f), 90);
					SB_SetChara(m_jake, new UnityEngine.Vector2(23.5f, 16.5f), 90);
					SB_SetChara(m_mary, new UnityEngine.Vector2(23.5f, 15.5f), 90);
					SB_SetChara(m_ana, new UnityEngine.Vector2(17.5f, 18.0f), 270);
					SB_SetChara(m_iris, new UnityEngine.Vector2(17.5f, 17.0f), 270);
					SB_SetChara(m_jin, new UnityEngine.Vector2(17.5f, 16.0f), 270);
					break;
			}

			// Reached after every case, and also for an id with no case such as LIU, for which no
			// guest placement call runs.
			SB_SetEventCamera(true, camera_pos, true, true, true);


			//結婚式でBGM変更
			SB_ChangeBgm(18);
		});

	}

	////////////////////////
	//イベント開始
	////////////////////////
	private void SetEventAct()
	{
		//フェードイン
		SetScriptAction(FadeIn);

		//ウェイト
		SetScriptAction(WaitTime_01);

		//カメラがズームする
		SetScriptAction(Action_10);
		//父の動作
		SetScriptAction(Action_11);
		//メッセージ
		SetScriptAction(Talk_10);

		//向き合う
		SetScriptAction(Action_20);

		//フェードアウトしながら笑顔に
		SetScriptAction(Action_21);

		//ウェイト
		SetScriptAction(WaitTime_01);

		//咳払い・・一応椅子座る音の間、ウェイトしてみる
		SetScriptAction(Action_22);

		//ウェイト・・・はしるともう一回流れてしまうので、長くならないように補間。
		SetScriptAction(WaitTime_01);

		//祈りのモーションとSE
		SetScriptAction(Action_23);

		//フェードイン
		SetScriptAction(FadeIn);

		//視線がかわる
		SetScriptAction(Action_24);
		//目を大きく
		SetScriptAction(Action_25);
		//ウェイト
		SetScriptAction(WaitTime_01);
		//メッセージ
		SetScriptAction(Talk_20);

		//アクション
		SetScriptAction(Action_30);

		//WaitTime
		SetScriptAction(WaitTime_03);

		//SEとフェードアウト
		SetScriptAction(Action_31);
		//フェードアウト
		SetScriptAction(SB_FadeOutEvLoadMap);

		//ウェイト
		SetScriptAction(WaitTime_01);

	}

	/// <summary>
	/// First step after the opening wait; it zooms on the camera centre set in SetStartData, before
	/// m_father turns.
	/// </summary>
	private void Action_10()
	{
		SB_SetCameraZoom(1.2f, 1.5f);
	}
	//父の動作
	private void Action_11()
	{
		// Uses the overload that takes a number (70) as its second argument; Action_20 uses the
		// overload that takes another character.
		SB_CharaCtrl_TURN(m_father, 70, 0.5f, true, true);
	}

	//メッセージ
	private void Talk_10()
	{
		// The default 554 matches LIU. Each id starts two rows after its Talk_05 row; ELMA, for
		// example, goes from 566 to 568.
		int table = 554;
		switch (m_partnerId)
		{
			case (int)FLAG_ID.EVENT_CHARACTER_LIU:   //リュウ
				table = 554;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_ELMA:   //エルマ
				table = 568;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_MARY:   //マリー
				table = 580;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_LUCY:   //ルーシー
				table = 594;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_IRIS:   //アイリス
				table = 608;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_TAKERU:   //ヤマト
				table = 628;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_JAKE:   //ジャック
				table = 641;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_JIN:   //ナオ
				table = 653;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_CANON:   //キャノン
				table = 666;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_VERSE:   //バース
				table = 679;
				break;
		}

		SetEvenTable(table);
	}

	//----------------------------------------------
	//アクション
	//----------------------------------------------
	private void Action_20()
	{
		// Partner and player turn toward each other over 0.5 seconds; only the second call passes
		// true.
		SB_CharaCtrl_TURN(m_partner, m_player, 0.5f, false);
		SB_CharaCtrl_TURN(m_player, m_partner, 0.5f, true);
	}

	//フェードアウトしながら笑顔に
	private void Action_21()
	{
		// The 1-second fade starts first, and both faces switch to 9 while it runs.
		SB_FadeOutEx(1.0f);
        SB_CharaCtrl_ChangeFace(m_partner, 9);
        SB_CharaCtrl_ChangeFace(m_player, 9);
    }

	//咳払い・・一応椅子座る音の間、ウェイトしてみる
	private void Action_22()
	{
		SB_PlaySe(90);
	}
	//祈りのモーションとSE
	private void Action_23()
	{
		// Motion 14 goes to m_father and to every guest in m_charCtrlList; the partner and the
		// player are not in the list and do not get it.
		SB_CharaCtrl_NPC_MOTION(m_father, 14, false);
		foreach (var item in m_charCtrlList)
		{
			SB_CharaCtrl_NPC_MOTION(item, 14, false);
		}
		// Keeps the value returned by SB_PlaySe so that Action_31 can fade this sound out; until
		// this runs, m_seNo stays 0.
		m_seNo = SB_PlaySe(102);
	}

	//視線がかわる
	private void Action_24()
	{
		// Both turn back to heading 0 after the fade-in, ahead of the exclamations in Action_25.
		SB_CharaCtrl_TURN(m_partner, 0, 0.5f, false, true);
		SB_CharaCtrl_TURN(m_player, 0, 0.5f, true, true);
	}

	//目を大きく
	private void Action_25()
	{
		SB_SetEmotion(m_partner, (int)BLG_EMOTION.EXCLAMATION, true);
		SB_SetEmotion(m_player, (int)BLG_EMOTION.EXCLAMATION, true);
	}

	//メッセージ
	private void Talk_20()
	{
		// The default 554 is Talk_10's LIU value, while the LIU case here gives 560, so only
		// unlisted ids keep 554.
		int table = 554;
		switch (m_partnerId)
		{
			case (int)FLAG_ID.EVENT_CHARACTER_LIU:   //リュウ
				table = 560;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_ELMA:   //エルマ
				table = 574;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_MARY:   //マリー
				table = 586;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_LUCY:   //ルーシー
				table = 600;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_IRIS:   //アイリス
				table = 615;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_TAKERU:   //ヤマト
				table = 634;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_JAKE:   //ジャック
				table = 647;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_JIN:   //ナオ
				table = 659;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_CANON:   //キャノン
				table = 672;
				break;
			case (int)FLAG_ID.EVENT_CHARACTER_VERSE:   //バース
				table = 685;
				break;
		}

		SetEvenTable(table);
	}

	//アクション
	private void Action_30()
	{
		//結婚成功SE
		SB_PlaySe(123);
		//エフェクト
		SB_SetMapEffect(21, 18, 94, -0.5f);
		//結婚ギフト配置のアニメーション
		GameTask.GetInstance().m_mapDistribute.PlayAnime("ROT_004");
	}

	//フェードアウト
	private void Action_31()
	{
		//SEフェードアウト
		SB_FadeOutSe(m_seNo, 2.0f);
		//フェードアウト処理
		SB_FadeOutEx(2.0f);
	}

	////////////////////////
	//イベント終了
	////////////////////////
	//終了設定
	public override void EndEventProcess()
	{
		// Set by SetStartData. If the event ends before loading began, no flag change, release or
		// chaining happens.
		if (m_isStart)
		{
			// Stays 0 for an id with no case, so ResetFlag then receives 0; ELMA, for example,
			// clears 1881.
			int flag = 0;

			switch (m_partnerId)
			{
				//リュウ
				case (int)FLAG_ID.EVENT_CHARACTER_LIU:
					flag = 1880;
					break;
				//エルマ
				case (int)FLAG_ID.EVENT_CHARACTER_ELMA:
					flag = 1881;
					break;
				//マリー
				case (int)FLAG_ID.EVENT_CHARACTER_MARY:
					flag = 1882;
					break;
				//ルシー
				case (int)FLAG_ID.EVENT_CHARACTER_LUCY:
					flag = 1883;
					break;
				//アイリス
				case (int)FLAG_ID.EVENT_CHARACTER_IRIS:
					flag = 1884;
					break;
				//ヤマト
				case (int)FLAG_ID.EVENT_CHARACTER_TAKERU:
					flag = 1885;
					break;
				//ジャック
				case (int)FLAG_ID.EVENT_CHARACTER_JAKE:
					flag = 1886;
					break;
				//ナオ
				case (int)FLAG_ID.EVENT_CHARACTER_JIN:
					flag = 1887;
					break;
				//キャノン
				case (int)FLAG_ID.EVENT_CHARACTER_CANON:
					flag = 1888;
					break;
				//バース
				case (int)FLAG_ID.EVENT_CHARACTER_VERSE:
					flag = 1889;
					break;
			}

			//簡易版中間チエンジ事項
			EventManager.GetInstance().ResetFlag(flag);
			// Flag 1729 is set for every partner, after the partner's own flag is cleared.
			EventManager.GetInstance().SetFlag(1729);

			//削除
			m_partner.Release();
			// The partner and m_father are released here separately because neither is in
			// m_charCtrlList.
			m_father.Release();

			foreach (var item in m_charCtrlList)
			{
				item.Release();
			}

			// Emptying the list after release keeps the released controllers from being walked
			// again.
			m_charCtrlList.Clear();

			//次にいくスクリプト
			SetAfterScript("CH05_012");
		}
	}

}
