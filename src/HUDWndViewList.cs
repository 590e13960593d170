using UnityEngine;

/// <summary>
/// A list to look at (picture book, NPCs, quests): the HUDCtrlScrollList on the same object
/// shows the list of m_listType (no tabs); cancel closes it.
/// </summary>
public class HUDWndViewList : HUDWndListBase
{
    [SerializeField, Tooltip("表示するリスト")]
    private HUDCtrlScrollList.eListType m_listType = HUDCtrlScrollList.eListType.NONE;

    protected HUDCtrlScrollList m_scrollList;

    protected override void AwakeImpl()
    {
        m_scrollList = GetComponent<HUDCtrlScrollList>();
        m_scrollList.setEventReceiver(gameObject);
        m_scrollList.setup(m_listType, 0);
    }

    protected override bool receiveInputImpl(HUDInputSwitcher.UseResponse io_response, HUDInputSwitcher.InputState in_state)
    {
        return m_scrollList.receiveInput(io_response, in_state);
    }
}
