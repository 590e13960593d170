/*
 * Asset sheet window that is a thin wrapper around a HUDCtrlScrollList on the same GameObject.
 * Awake sets the list up for the asset sheet and makes this object its event receiver, and all
 * input is forwarded to the list. Cancel closes with a cancel result.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class HUDWndAssetsSheet : HUDWndValueBase, HUDCtrlScrollList.IScrollListHandler
{
    private HUDCtrlScrollList m_scrollList;

    protected override void AwakeImpl()
    {
        HUDCtrlScrollList scrollList = this.gameObject.GetComponent<HUDCtrlScrollList>();
        scrollList.setup(HUDCtrlScrollList.eListType.assetsSheet, 0);
        scrollList.setEventReceiver(this.gameObject);
        m_scrollList = scrollList;
    }
    public void OnCancelButton()
    {
        closeHUD(false, HUDRsltWnd.createCancel());
        HUDManager.PlaySECancel();
    }
    public void OnDecide(HUDId in_id)
    {
    }
    public void OnInfo(HUDId in_id)
    {
    }
    protected override bool enableReceiveInputImpl()
    {
        return true;
    }
    protected override bool receiveInputImpl(HUDInputSwitcher.UseResponse response, HUDInputSwitcher.InputState in_state)
    {
        if(null != m_scrollList)
        {
            return m_scrollList.receiveInput(response, in_state);
        }
        return false;
    }
}
