/*
 * Supplies the chapter 2 dialogue loader that every talk step in the chapter uses: it copies
 * consecutive rows of the chapter 2 event table into the message window and then opens the window.
 */
using UnityEngine;

/// <summary>
/// 第2章専用の基本コマンド
/// </summary>
public class CH02_Common : ScriptBase
{
	/// <summary>
	/// 会話の専用の基本コマンド
	/// </summary>
	public override void SetEvenTable(int index)
	{
		SetWaitFlag(SB_WaitType.talk);
		int i = index;
		DBaccessor.EVENTTABLECHAPTER02 Ev_Chapter = g_db.EventTableChapter02[i];
		// Rows are sent until one has eventEnd of 1, which ends the run and is not itself sent;
		// for index 405 with eventEnd set on row 408, rows 405 to 407 are shown.
		while (Ev_Chapter.eventEnd != 1) {
			SetWindowMessageData( Ev_Chapter.nametype,
			                     Ev_Chapter.msgCharacter,
			                     Ev_Chapter.msgFile,
			                     Ev_Chapter.wait,
			                     Ev_Chapter.se,
			                     Ev_Chapter.bgm,
			                     Ev_Chapter.character[0].id,
			                     Ev_Chapter.character[0].face,
			                     Ev_Chapter.character[0].motion,
			                     Ev_Chapter.character[0].effect,
			                     Ev_Chapter.character[1].id,
			                     Ev_Chapter.character[1].face,
			                     Ev_Chapter.character[1].motion,
			                     Ev_Chapter.character[1].effect);
			i++;
			Ev_Chapter = g_db.EventTableChapter02[i];
		}

		OpenMessageWindow();
	}
}
