/// <summary>
/// Whether a character model is shown beside a dialog window.
/// </summary>
public enum DialogSetting
{
    OFF,
    ON,
}
