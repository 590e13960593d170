/// <summary>
/// Two-button dialog closing with a have or use result after the decide sound.
/// </summary>
public class HUDWndDlgHaveUse : HUDWndDlgBase
{
	public void OnHaveButton()
	{
		base.OnDecide(HUDRsltWndDlgHaveUse.createHave(), true);
	}

	public void OnUseButton()
	{
		base.OnDecide(HUDRsltWndDlgHaveUse.createUse(), true);
	}
}
