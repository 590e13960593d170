/*
 * Shared base for chapter 1 scripts that turns a run of EventTableChapter01 rows into queued
 * message window entries.
 */
using UnityEngine;

public class CH01_Common : ScriptBase
{
	public override void SetEvenTable(int index)
	{
		SetWaitFlag(SB_WaitType.talk);

		//-------------------------------------------------------------- 
		int _workIndex = index;
		DBaccessor.EVENTTABLECHAPTER01 _easyData = g_db.EventTableChapter01[_workIndex];
		// Rows are sent from index onward until the first row whose eventEnd is 1, and that row
		// itself is not sent. For example, if the rows at index and index+1 have 0 and index+2 has
		// 1, two messages are queued before the window opens.
		while (_easyData.eventEnd != 1)
		{
			//cid
			SetWindowMessageData(_easyData.nametype,
								 _easyData.msgCharacter,
								 _easyData.msgFile,			//messageid
				                 _easyData.wait,
				                 _easyData.se,
				                 _easyData.bgm,
								 _easyData.character[0].id,
								 _easyData.character[0].face,
								 _easyData.character[0].motion,
								 _easyData.character[0].effect,
								 _easyData.character[1].id,
								 _easyData.character[1].face,
								 _easyData.character[1].motion,
								 _easyData.character[1].effect);
			_workIndex++;
			_easyData = g_db.EventTableChapter01[_workIndex];
		}

		OpenMessageWindow();
	}
}
