/// <summary>
/// Gives chapter 5 scripts one way to play a conversation: SetEvenTable queues consecutive
/// EventTableChapter05 rows as message data, then opens the window.
/// </summary>
public class CH05_Common : ScriptBase
{
	public override void SetEvenTable(int index)
	{
		SetWaitFlag(SB_WaitType.talk);
		int i = index;

		// Stops at the first row whose eventEnd is 1, and that row is not queued; starting on such
		// a row queues nothing but still opens the window.
		while (g_db.EventTableChapter05[i].eventEnd != 1)
		{
			SetWindowMessageData(
				g_db.EventTableChapter05[i].nametype,
				g_db.EventTableChapter05[i].msgCharacter,
				g_db.EventTableChapter05[i].msgFile,
				g_db.EventTableChapter05[i].wait,
				g_db.EventTableChapter05[i].se,
				g_db.EventTableChapter05[i].bgm,
				g_db.EventTableChapter05[i].character[0].id,
				g_db.EventTableChapter05[i].character[0].face,
				g_db.EventTableChapter05[i].character[0].motion,
				g_db.EventTableChapter05[i].character[0].effect,
				g_db.EventTableChapter05[i].character[1].id,
				g_db.EventTableChapter05[i].character[1].face,
				g_db.EventTableChapter05[i].character[1].motion,
				g_db.EventTableChapter05[i].character[1].effect
			);

			++i;
		}

		OpenMessageWindow();
	}
}
