/// <summary>
/// Result of the two-choice dialog: the upper or the lower choice.
/// </summary>
public class HUDRsltWndDlgChoiceABorCancel : HUDRsltWnd
{
    public bool m_isUp;

    private static HUDRsltWndDlgChoiceABorCancel create(bool in_isUp)
    {
        HUDRsltWndDlgChoiceABorCancel ret = new HUDRsltWndDlgChoiceABorCancel();
        ret.setStatus(eFinishStatus.decide);
        ret.m_isUp = in_isUp;
        return ret;
    }

    public static HUDRsltWndDlgChoiceABorCancel createUp() { return create(true); }
    public static HUDRsltWndDlgChoiceABorCancel createDown() { return create(false); }
}
