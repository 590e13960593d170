/// <summary>
/// Dialog that asks the player's gender.
/// </summary>
public class HUDWndDlgSettingGender : HUDWndBase
{
    public enum eGender
    {
        male,
        female,
    };
}
