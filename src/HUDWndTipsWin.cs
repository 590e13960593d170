/*
 * Shows the text of one tip in a scroll list inside a dialog. setup puts the tip's id in the
 * container, clears its new mark, fills the scroll list and refreshes the value display. It does
 * nothing if the object has no id container. Input is always accepted and handed to the scroll
 * list, whose return value becomes the result.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDWndTipsWin : HUDWndDlgBase
{
    [SerializeField, Tooltip("スクロールリスト")]
    private HUDCtrlScrollList m_scrollList = null;

    [SerializeField, Tooltip("スクロール領域")]
    private ScrollRect m_scrollRect = null;

    [SerializeField, Tooltip("上ボタン")]
    private Button m_buttonUp = null;

    [SerializeField, Tooltip("下ボタン")]
    private Button m_buttonDown = null;

    //----------------------

    public HUDWndTipsWin()
    {
    }

    public void setup(int in_tipsId)
    {
        HUDCtrlIdContainer idContainer = gameObject.GetComponent<HUDCtrlIdContainer>();

        if (idContainer != null)
        {
            HUDIdTips idItem = (HUDIdTips)HUDIdTips.create(in_tipsId);

            idContainer.setHUDId(idItem);

            idItem.clearNew();

            // テキストビューを初期化.
            m_scrollList.setup(HUDCtrlScrollList.eListType.tipsContent, in_tipsId);

            // IdContainer の更新.
            HUDCtrlValue value = gameObject.GetComponent<HUDCtrlValue>();
            if (value != null)
            {
                value.updateItem(true);
            }
        }
    }

    //----------------------

    protected override bool enableReceiveInputImpl()
    {
        return true;
    }

    protected override bool receiveInputImpl(HUDInputSwitcher.UseResponse response, HUDInputSwitcher.InputState in_state)
    {
        return m_scrollList.receiveInput(response, in_state);
    }

    //----------------------
}
