/// <summary>
/// Result of the hold-or-use dialog.
/// </summary>
public class HUDRsltWndDlgHaveUse : HUDRsltWnd
{
    public enum eHaveUse
    {
        have,
        use,
    };
    /// <summary>
    /// Holds the choice made in the dialog, the one value that tells the results apart.
    /// </summary>
    public eHaveUse m_haveUse;

    /// <summary>
    /// Both factories go through here, so every result carries the decide status.
    /// </summary>
    private static HUDRsltWndDlgHaveUse create(eHaveUse in_haveUse)
    {
        HUDRsltWndDlgHaveUse ret = new HUDRsltWndDlgHaveUse();
        ret.setStatus(eFinishStatus.decide);
        ret.m_haveUse = in_haveUse;
        return ret;
    }

    public static HUDRsltWndDlgHaveUse createHave() { return create(eHaveUse.have); }
    public static HUDRsltWndDlgHaveUse createUse() { return create(eHaveUse.use); }
}
