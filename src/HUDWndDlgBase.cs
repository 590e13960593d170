/// <summary>
/// Dialog base: cancel or decide closes with a result, playing cancel or optional decide sound
/// first.
/// </summary>
public abstract class HUDWndDlgBase : HUDWndValueBase
{
	public virtual void OnCancelButton()
	{
		HUDManager.PlaySECancel();
		base.closeHUD(false, HUDRsltWnd.createCancel());
	}

	protected void OnDecide(HUDRsltWnd in_result, bool in_playSE)
	{
		if (in_playSE)
		{
			HUDManager.PlaySEDecide();
		}
		base.closeHUD(false, in_result);
	}
}
