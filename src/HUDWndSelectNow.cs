/// <summary>
/// The field's mark of the item in hand (EquipData.m_Select), hidden while a chooser replaces
/// it (HUDManager.selectNowShow).
/// </summary>
public class HUDWndSelectNow : HUDWndValueBase
{
    private int m_shownItemInfoId = -1;

    protected override void updateValueImpl(HUDCtrlValue in_value, bool is_dirty)
    {
        int itemInfoId = HUDManager.GetInstance().isSelectNowShow() ? SaveDataManager.GetInstance().GetSaveData().m_equipData.m_Select : 0;
        if (itemInfoId != m_shownItemInfoId)
        {
            m_shownItemInfoId = itemInfoId;
            GetComponent<HUDCtrlIdContainer>().setHUDId(itemInfoId != 0 ? HUDIdItemInBag.create(itemInfoId) : new HUDIdText() { m_text = "" });
            is_dirty = true;
        }
        base.updateValueImpl(in_value, is_dirty);
    }
}
