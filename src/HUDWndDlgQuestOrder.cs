/// <summary>
/// A quest offered to the player: its name; decide takes it on.
/// </summary>
public class HUDWndDlgQuestOrder : HUDWndDlgBase
{
    public void setup(int in_questId)
    {
        GetComponent<HUDCtrlIdContainer>().setHUDId(HUDIdQuest.create(in_questId));
        setValueDirty();
    }

    public void OnDecideButton()
    {
        OnDecide(HUDRsltWnd.createDecide(), true);
    }
}
