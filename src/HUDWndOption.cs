/// <summary>
/// The options window; it has nothing to set yet, and cancel closes it.
/// </summary>
public class HUDWndOption : HUDWndDlgBase
{
}
