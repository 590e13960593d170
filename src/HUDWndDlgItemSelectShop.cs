/*
 * Count dialog for selling. setup stores the unit price and the money-format choice before
 * setupNum marks the value dirty. Both the shown total and the result use m_num * m_unitPrice.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// How many to sell, and what they fetch at the unit price.
/// </summary>
public class HUDWndDlgItemSelectShop : HUDWndDlgItemSelectNum
{
    [SerializeField, Tooltip("合計金額")]
    private Text m_textPrice = null;

    private int m_unitPrice;
    private bool m_useConvertMoney;

    public void setup(int in_init, int in_min, int in_max, int in_step, int in_unitPrice, bool in_useConvertMoney, bool in_showRightMoney)
    {
        m_unitPrice = in_unitPrice;
        m_useConvertMoney = in_useConvertMoney;
        m_textPrice.gameObject.SetActive(in_showRightMoney);
        setupNum(in_init, in_min, in_max, in_step);
    }

    protected override HUDRsltWnd createResult()
    {
        return HUDRsltWndDlgItemSelectShop.createSelected(m_num, m_num * m_unitPrice);
    }

    protected override void updateValueImpl(HUDCtrlValue in_value, bool is_dirty)
    {
        if (is_dirty)
        {
            // For example, 3 items at unit price 40 show 120. With m_useConvertMoney, the total is
            // formatted with the money maximum passed in.
            int price = m_num * m_unitPrice;
            m_textPrice.text = m_useConvertMoney ? HUDIdAssetsSheet.convertValueToStringMoney(price, DBaccessor.COMMONDEF.COMMONDEF_MONEY_MAX) : price.ToString();
        }
        base.updateValueImpl(in_value, is_dirty);
    }
}
