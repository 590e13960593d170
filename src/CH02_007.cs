/*
 * Runs one dialogue table picked by the caller: SetStartData copies arg_c into m_eventId and
 * unlocks encyclopedia entry 21, then Talk_00 plays that table.
 */
using UnityEngine;

public class CH02_007 : CH02_Common
{
	// INT
	private int m_eventId; // イベントID

	// コンストラクタ
	public CH02_007()
	{
	}

	//データロード開始
	protected override void _Start()
	{
		SetScriptAction( SetInitialise );
	}

	// 初期化
	void SetInitialise()
	{
		SetScriptAction( SetStartData );
		// イベント内容
		SetScriptAction( SetEventAct );
	}

	// 拾ったアイテムのイベント
	void SetStartData()
	{
		// tableから直接イベント番号をセット
		m_eventId = arg_c;

		// 図鑑アンロック
		SB_EntryPictureBook_Chara( 21, false );	// 副委員長は会っていようがなかろうがセーフ(表情差分もなし)

	}

	// イベント内容
	void SetEventAct()
	{
		SetScriptAction( Talk_00 );
	}

	// テーブルを呼んだら終了
	void Talk_00()
	{
		SetEvenTable( m_eventId );
	}
}
