using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's money, shown beside the shop and building windows; updateItem redraws it.
/// </summary>
public class HUDWndMoney : HUDWndValueBase
{
    [SerializeField, Tooltip("所持金")]
    private Text m_textMoney = null;

    /// <summary>
    /// in_show: the money is shown (else only the frame).
    /// </summary>
    public void setup(bool in_show)
    {
        m_textMoney.gameObject.SetActive(in_show);
        updateItem();
    }

    public void updateItem()
    {
        m_textMoney.text = HUDIdAssetsSheet.convertValueToStringMoney(SaveDataManager.GetInstance().GetSaveData().m_statusData.m_money, DBaccessor.COMMONDEF.COMMONDEF_MONEY_MAX);
    }
}
