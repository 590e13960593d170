/*
 * Sends chapter 4 event-table rows to the message window, from the start row up to, but not
 * including, the first row whose eventEnd is 1.
 */
using UnityEngine;

//  テンプレート
public class CH04_Common : ScriptBase {

	public override void SetEvenTable( int index )
	{
		SetWaitFlag( SB_WaitType.talk );

		int i = index;
		DBaccessor.EVENTTABLECHAPTER04 table = g_db.EventTableChapter04[i];
		// The window still opens when the start row is itself the end row.
		while( table.eventEnd != 1 )
		{
			SetWindowMessageData( table.nametype, table.msgCharacter, table.msgFile, table.wait, table.se, table.bgm,
				table.character[0].id, table.character[0].face, table.character[0].motion, table.character[0].effect, 
				table.character[1].id, table.character[1].face, table.character[1].motion, table.character[1].effect );
			i++;
			table = g_db.EventTableChapter04[i];
		}
		OpenMessageWindow();
	}
}
