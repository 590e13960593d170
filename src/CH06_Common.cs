/*
 * Plays a dialogue run from the chapter 6 event table. Rows from the given index are sent to the
 * message window one by one, stopping at the first row whose eventEnd is 1, which is not sent;
 * then the window opens.
 */
using Message;

public class CH06_Common : ScriptBase
{
    public override void SetEvenTable( int index )
	{
		SetWaitFlag( SB_WaitType.talk );
		for(int i=index;;)
		{
			DBaccessor.EVENTTABLECHAPTER06 data = g_db.EventTableChapter06[i];
			if(data.eventEnd==1)
			{
				break;
			}
			SetWindowMessageData(data.nametype, data.msgCharacter, data.msgFile, data.wait, data.se, data.bgm, data.character[0].id, data.character[0].face,
				data.character[0].motion, data.character[0].effect, data.character[1].id, data.character[1].face, data.character[1].motion, data.character[1].effect);
			i++;
		}
		OpenMessageWindow();
	}
}
