/*
 * Supplies the chapter 0 dialogue reader that every CH00 scene calls through SetEvenTable.
 */
using UnityEngine;

public class CH00_Common : ScriptBase
{
    public override void SetEvenTable(int index)
    {
		SetWaitFlag(SB_WaitType.talk);

		int per = 0;

		// Feeds consecutive rows from index onward until it reaches a row whose eventEnd is 1, and
		// that row itself is not passed on. For example, with rows 118 and 119 at 0 and row 120 at
		// 1, index 118 sends two messages. If the first row already ends the block, the window
		// opens with nothing added.
		while (g_db.EventTableChapter00[index].eventEnd != 1)
        {
			SetWindowMessageData(g_db.EventTableChapter00[index].nametype, g_db.EventTableChapter00[index].msgCharacter, g_db.EventTableChapter00[index].msgFile, g_db.EventTableChapter00[index].wait, g_db.EventTableChapter00[index].se, g_db.EventTableChapter00[index].bgm,
				g_db.EventTableChapter00[index].character[per].id,
				g_db.EventTableChapter00[index].character[per].face,
				g_db.EventTableChapter00[index].character[per].motion,
				g_db.EventTableChapter00[index].character[per].effect,
				g_db.EventTableChapter00[index].character[(per + 1)].id,
				g_db.EventTableChapter00[index].character[(per + 1)].face,
				g_db.EventTableChapter00[index].character[(per + 1)].motion,
				g_db.EventTableChapter00[index].character[(per + 1)].effect);
			index++;
		}

		OpenMessageWindow();
    }
}
