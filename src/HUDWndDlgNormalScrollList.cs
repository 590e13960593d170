using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A titled list to choose from (the normal and the mini one differ only in their views). A
/// tip opens its text; any other entry closes the list with it.
/// </summary>
public class HUDWndDlgNormalScrollList : HUDWndViewList
{
    [SerializeField, Tooltip("タイトル")]
    private Text m_textTitle = null;

    public void setup(string in_title, HUDCtrlScrollList.eListType in_type, int in_subId)
    {
        m_textTitle.text = in_title;
        m_scrollList.setup(in_type, in_subId);
    }

    public override void OnDecide(HUDId in_id)
    {
        HUDIdTips tips = in_id as HUDIdTips;
        if (tips == null)
        {
            HUDManager.PlaySEDecide();
            closeHUD(false, HUDRsltWndDlgNormalScrollList.create(in_id));
            return;
        }
        stopInput();
        HUDWndTipsWin tipsWin = (HUDWndTipsWin)HUDManager.GetInstance().openHUD(HUDManager.eHUD.tipsWin, HUDManager.eTargetSurface.HUD, OnTipsFinished);
        tipsWin.setup(tips.m_tipsId);
    }

    private void OnTipsFinished(HUDRsltWnd in_result)
    {
        m_scrollList.refreshList();
        resumeInput(true);
    }
}
