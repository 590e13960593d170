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

    protected override bool enableReceiveInputImpl()
    {
        return true;
    }

    protected override bool receiveInputImpl(HUDInputSwitcher.UseResponse io_response, HUDInputSwitcher.InputState in_state)
    {
        return receiveDecide(io_response, in_state);
    }
}
