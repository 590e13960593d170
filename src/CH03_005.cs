/*
 * Announces a search with no fades or map load: the name of item arg_c is set as tag word WORD00
 * so dialogue tables 130 and 138 can show it, then flag 1887 is set.
 */
using UnityEngine;

public class CH03_005 : CH03_Common {

	protected override void _Start()
	{
		SetScriptAction(SetInitialise);
	}
	
	void SetInitialise()
	{
		SetScriptAction(SetStartData);
		SetScriptAction(SetEventAct);
	}
	//貰ったアイテムのデータをセットそのＩｄの名前を募集の指定にセット
	void SetStartData()
	{
		// arg_c is used directly as an index into ItemInfo, so it must name an existing item.
		string sTagWord = MessageData.GetLocal(g_db.ItemInfo[arg_c].name_msgId);
		UITalkWindow.GetInstance ().TW_SetTagWord( (int)DBManager.W_TAGID.WORD00,sTagWord ,0);	//アイテム名
	}
	//start!!!!!!!!!!!
	void SetEventAct()
	{
		//募集開始宣言
		SetScriptAction(Talk_00);
		//問い合わせあれば電話
		SetScriptAction(Talk_01);

		SetScriptAction(SetEndEvent);
	}
	
	void Action_00()
	{
	}
	//募集開始宣言
	void Talk_00()
	{
		SetEvenTable(130);
	}
	//問い合わせあれば電話
	void Talk_01()
	{
		SetEvenTable(138);
	}
	
	//終了
	void SetEndEvent()
	{
		EventManager.GetInstance().SetFlag(1887);	//募集開始
	}
}
