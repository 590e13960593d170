/*
 * Two-choice dialog. setup writes the up and down button labels, skipping unassigned texts, and
 * each button closes with its own result after the decide sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDWndDlgChoiceABorCancel : HUDWndDlgBase
{
	[SerializeField]
	[Tooltip("上のボタンのテキスト")]
	private Text m_textUp;

	[SerializeField]
	[Tooltip("下のボタンのテキスト")]
	private Text m_textDown;

	public void setup(string in_textUp, string in_textDown)
	{
		if (this.m_textUp != null)
		{
			this.m_textUp.text = in_textUp;
		}
		if (this.m_textDown != null)
		{
			this.m_textDown.text = in_textDown;
		}
	}

	public void OnUpButton()
	{
		base.OnDecide(HUDRsltWndDlgChoiceABorCancel.createUp(), true);
	}

	public void OnDownButton()
	{
		base.OnDecide(HUDRsltWndDlgChoiceABorCancel.createDown(), true);
	}
}
