/*
 * Plays only dialogue, with no map, fade or characters: ID 1594, or 1616 when the partner is 13,
 * where arg_f 1 takes the partner from arg_c.
 */
using System;

public class CH06_008 : CH06_Common
{
	protected override void _Start()
	{
		SetScriptAction(new Action(this.SetInitialise));
	}

	private void SetInitialise()
	{
		SetScriptAction(new Action(this.SetStartData));
		SetScriptAction(new Action(this.SetEventAct));
	}

	private void SetStartData()
	{
	}

	private void SetEventAct()
	{
		SetScriptAction(new Action(this.Talk_00));
	}

	private void Talk_00()
	{
		int id = 1594;
		int partnerId = EventManager.GetInstance().GetPartnerID();
		if (this.arg_f == 1)
		{
			partnerId = this.arg_c;
		}
		if (partnerId == 13)
		{
			id = 1616;
		}
		this.SetEvenTable(id);
	}
}
