/*
 * Switches a list window between pages, one per tab type, and shows only the page whose type
 * matches the current entry of the tab order given to setup. Each switch updates the tab label,
 * passes on the Info trigger if it was enabled, and makes that page's launcher gather its entries
 * again. TabLeft and TabRight wrap around the order; any other input goes to the current page's
 * launcher.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tabs over the pages of a list window: one page (with a HUDCtrlScrollListLauncher) per tab type,
/// the current one shown; TabLeft and TabRight move between the tabs of setup's order.
/// </summary>
public class HUDCtrlTabGroup : MonoBehaviour
{
    [SerializeField, Tooltip("タブの種類ごとのページ")]
    private HUDCtrlTabGroupTypeToPage[] m_pageAry = null;

    [SerializeField, Tooltip("現在のタブの名前")]
    private Text m_textTab = null;

    /// <summary>
    /// Empty until setup runs, and changeTab and receiveInput index it, so setup must come first.
    /// </summary>
    private HUDIdTab.eType[] m_tabAry = new HUDIdTab.eType[0];
    private int m_current;
    /// <summary>
    /// Remembered so that each later tab switch enables Info on the newly shown page as well.
    /// </summary>
    private bool m_enableInfo;

    public void setup(HUDIdTab.eType[] in_tabAry)
    {
        m_tabAry = in_tabAry;
        changeTab(0);
    }

    /// <summary>
    /// The tab type of the page that holds in_object.
    /// </summary>
    public HUDIdTab.eType getTabTypeOf(GameObject in_object)
    {
        HUDCtrlTabGroupTypeToPage page = System.Array.Find(m_pageAry, x => HUDManager.isChildGameObject(x.m_pageRootObject, in_object));
        return page.m_type;
    }

    private void changeTab(int in_index)
    {
        m_current = in_index;
        foreach (HUDCtrlTabGroupTypeToPage page in m_pageAry)
        {
            page.m_pageRootObject.SetActive(page.m_type == m_tabAry[m_current]);
        }
        if (m_textTab != null)
        {
            // The label key is "Tab_" plus the enum name, for example Tab_crop.
            m_textTab.text = MessageData.GetLocal("Tab_" + m_tabAry[m_current]);
        }
        HUDCtrlScrollListLauncher launcher = getCurrentLauncher();
        if (m_enableInfo)
        {
            launcher.enableInfoTrigger();
        }
        launcher.refreshList();
    }

    private HUDCtrlScrollListLauncher getCurrentLauncher()
    {
        HUDCtrlTabGroupTypeToPage page = System.Array.Find(m_pageAry, x => x.m_type == m_tabAry[m_current]);
        return page.m_pageRootObject.GetComponentInChildren<HUDCtrlScrollListLauncher>();
    }

    public void setScrollListSubId(int in_subId)
    {
        foreach (HUDCtrlTabGroupTypeToPage page in m_pageAry)
        {
            // Passing true also finds launchers on inactive pages, so hidden tabs get the sub id
            // too.
            page.m_pageRootObject.GetComponentInChildren<HUDCtrlScrollListLauncher>(true).setSubId(in_subId);
        }
    }

    /// <summary>
    /// Gathers the entries again: of the current tab only, or of every tab.
    /// </summary>
    public void refreshList(bool in_onlyCurrent)
    {
        foreach (HUDCtrlTabGroupTypeToPage page in m_pageAry)
        {
            if (!in_onlyCurrent || page.m_type == m_tabAry[m_current])
            {
                page.m_pageRootObject.GetComponentInChildren<HUDCtrlScrollListLauncher>(true).refreshList();
            }
        }
    }

    public void setDirty()
    {
        getCurrentLauncher().setDirty();
    }

    public void enableInfoTrigger()
    {
        m_enableInfo = true;
        getCurrentLauncher().enableInfoTrigger();
    }

    public bool receiveInput(HUDInputSwitcher.UseResponse io_response, HUDInputSwitcher.InputState in_state)
    {
        int step = in_state.getButtonState(InputController.ButtonType.TabLeft).m_trigger ? -1
            : in_state.getButtonState(InputController.ButtonType.TabRight).m_trigger ? 1 : 0;
        if (step != 0)
        {
            io_response.useButton(step < 0 ? InputController.ButtonType.TabLeft : InputController.ButtonType.TabRight);
            HUDManager.PlaySESelect();
            // Adding the length before the modulo keeps the index from going negative: with 3
            // tabs, going left from 0 gives (0 - 1 + 3) % 3 = 2.
            changeTab((m_current + step + m_tabAry.Length) % m_tabAry.Length);
            return true;
        }
        return getCurrentLauncher().receiveInput(io_response, in_state);
    }
}
