/// <summary>
/// SetEvenTable reads chapter 4 table rows from the given index onward. It passes each row's fields
/// to SetWindowMessageData until it reaches a row whose eventEnd is 1, and that row itself is not
/// passed. It then opens the message window.
/// </summary>
public class CH04_Common : ScriptBase
{
	public override void SetEvenTable(int index)
	{
		SetWaitFlag(SB_WaitType.talk);
		int i = index;
		DBaccessor.EVENTTABLECHAPTER04 row = g_db.EventTableChapter04[i];


		while (row.eventEnd != 1)
		{
			SetWindowMessageData
				(
				row.nametype,
				row.msgCharacter,
				row.msgFile,
				row.wait,
				row.se,
				row.bgm,
				row.character[0].id,
				row.character[0].face,
				row.character[0].motion,
				row.character[0].effect,
				row.character[1].id,
				row.character[1].face,
				row.character[1].motion,
				row.character[1].effect
				);
			++i;
			row = g_db.EventTableChapter04[i];

		}

		OpenMessageWindow();

	}

}
