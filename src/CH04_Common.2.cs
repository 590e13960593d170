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
		DBaccessor.EVENTTABLECHAPTER04 list = g_db.EventTableChapter04[i];


		while (list.eventEnd != 1)
		{
			SetWindowMessageData
				(
				list.nametype,
				list.msgCharacter,
				list.msgFile,
				list.wait,
				list.se,
				list.bgm,
				list.character[0].id,
				list.character[0].face,
				list.character[0].motion,
				list.character[0].effect,
				list.character[1].id,
				list.character[1].face,
				list.character[1].motion,
				list.character[1].effect
				);
			++i;
			list = g_db.EventTableChapter04[i];

		}

		OpenMessageWindow();

	}

}
