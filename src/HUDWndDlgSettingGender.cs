/// <summary>
/// Dialog that asks the player's gender.
/// </summary>
public class HUDWndDlgSettingGender : HUDWndDlgBase
{
    public enum eGender
    {
        male,
        female,
    };

    public void OnMaleButton()
    {
        OnDecide(HUDRsltWndDlgSettingGender.createDecide(eGender.male), true);
    }

    public void OnFemaleButton()
    {
        OnDecide(HUDRsltWndDlgSettingGender.createDecide(eGender.female), true);
    }
}
