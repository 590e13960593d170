/*
 * Sends rows of the chapter 3 event table to the message window, from the given row up to the
 * first row whose eventEnd is 1.
 */
using UnityEngine;

//  テンプレート
public class CH03_Common : ScriptBase {

	public override void SetEvenTable( int index )
	{
		SetWaitFlag( SB_WaitType.talk );

		int i = index;
		DBaccessor.EVENTTABLECHAPTER03 table = g_db.EventTableChapter03[i];
		// The end row itself is never sent. For example, starting at 255 with the end at 258 sends
		// rows 255 to 257.
		while( table.eventEnd != 1 )
		{
			SetWindowMessageData( table.nametype, table.msgCharacter, table.msgFile, table.wait, table.se, table.bgm,
				table.character[0].id, table.character[0].face, table.character[0].motion, table.character[0].effect, 
				table.character[1].id, table.character[1].face, table.character[1].motion, table.character[1].effect );
			i++;
			table = g_db.EventTableChapter03[i];
		}
		OpenMessageWindow();
	}
}
