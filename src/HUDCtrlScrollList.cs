using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A list of HUDIds: one row (a button named by HUDId.getKey(), showing it through HUDCtrlValue)
/// per entry of the HUDIdSet of its type, or the empty message. Submitting a row tells the event
/// receiver's OnDecide; Cancel, and Info when enabled, go to its OnCancelButton and OnInfo.
/// </summary>
public class HUDCtrlScrollList : MonoBehaviour
{
    public enum eListType
    {
        NONE,
        mainMenu,
        itemInBag,
        livestock,
        livestockBirdOnly,
        livestockIgnoreBird,
        assetsSheet,
        pictureBook,
        npc,
        quest,
        tipsContent,
        tips,
        mazeLevelPer5,
        shipItem,
        itemInStorage,
        recipe,
    };

    public interface IScrollListHandler
    {
        void OnCancelButton();
        void OnDecide(HUDId in_id);
        void OnInfo(HUDId in_id);
    }

    /// <summary>
    /// What the list shows: its entries and the row that has the focus.
    /// </summary>
    public class VisibleStatus
    {
        public HUDIdSet m_idSet;
        public int m_focusIndex;
    }

    [SerializeField, Tooltip("リストの種類ごとの行のprefabと空のときのメッセージ")]
    private HUDCtrlScrollListItemPrefab[] m_itemPrefabAry = null;

    [SerializeField, Tooltip("行を並べる親(なければ自身)")]
    private Transform m_content = null;

    [SerializeField, Tooltip("空のときのメッセージ")]
    private Text m_textEmpty = null;

    private eListType m_type = eListType.NONE;
    private GameObject m_eventReceiver;
    private VisibleStatus m_visibleStatus;
    private List<GameObject> m_rows = new List<GameObject>();
    private bool m_enableInfo;

    public void setup(eListType in_type, int in_subId)
    {
        m_type = in_type;
        HUDCtrlTabGroup tabGroup = GetComponentInParent<HUDCtrlTabGroup>();
        HUDIdTab.eType tab = tabGroup != null ? tabGroup.getTabTypeOf(gameObject) : default(HUDIdTab.eType);
        rebuildList(new VisibleStatus() { m_idSet = HUDIdSet.create(in_type, in_subId, tab) }, true);
    }

    public void setEventReceiver(GameObject in_receiver)
    {
        m_eventReceiver = in_receiver;
    }

    public void enableInfoTrigger()
    {
        m_enableInfo = true;
    }

    /// <summary>
    /// Gathers the entries again and rebuilds the rows. The focus stays on its row, or comes to
    /// the list when nothing shown has it.
    /// </summary>
    public void refreshList()
    {
        VisibleStatus status = getVisibleStatus();
        if (status == null)
        {
            return;
        }
        GameObject focused = HUDManager.GetInstance().GetFocusedControl();
        bool focus = focused == null || !focused.activeInHierarchy || getFocusedRowIndex() >= 0;
        status.m_idSet.updateEntry();
        rebuildList(status, focus);
    }

    /// <summary>
    /// Redraws the rows' texts.
    /// </summary>
    public void setDirty()
    {
        foreach (GameObject row in m_rows)
        {
            row.GetComponent<HUDCtrlValue>().updateItem(true);
        }
    }

    public VisibleStatus getVisibleStatus()
    {
        int focused = getFocusedRowIndex();
        if (m_visibleStatus != null && focused >= 0)
        {
            m_visibleStatus.m_focusIndex = focused;
        }
        return m_visibleStatus;
    }

    /// <summary>
    /// Makes the rows of in_status' entries; in_focus puts the focus on its row m_focusIndex.
    /// </summary>
    public void rebuildList(VisibleStatus in_status, bool in_focus = false)
    {
        m_visibleStatus = in_status;
        foreach (GameObject row in m_rows)
        {
            row.SetActive(false);
            Destroy(row);
        }
        m_rows.Clear();

        HUDCtrlScrollListItemPrefab prefab = System.Array.Find(m_itemPrefabAry, x => x.m_type == m_type);
        Transform content = m_content != null ? m_content : transform;
        foreach (HUDId id in in_status.m_idSet.getEntries())
        {
            GameObject row = Instantiate(prefab.m_itemPrefab, content, false);
            row.name = id.getKey();
            row.GetComponent<HUDCtrlIdContainer>().setHUDId(id);
            row.GetComponent<HUDCtrlValue>().updateItem(true);
            HUDId decided = id;
            row.GetComponent<Button>().onClick.AddListener(() => getHandler()?.OnDecide(decided));
            m_rows.Add(row);
        }
        setRowNavigation();

        if (m_textEmpty != null)
        {
            m_textEmpty.text = m_rows.Count == 0 ? MessageData.GetLocal(prefab.m_emptyMessageId) : "";
        }
        if (in_focus && m_rows.Count > 0)
        {
            int index = Mathf.Clamp(in_status.m_focusIndex, 0, m_rows.Count - 1);
            HUDManager.GetInstance().SetFocusControl(m_rows[index]);
        }
    }

    /// <summary>
    /// Up and down move between the rows, from the last round to the first.
    /// </summary>
    private void setRowNavigation()
    {
        for (int i = 0; i < m_rows.Count; i++)
        {
            Navigation navigation = new Navigation();
            navigation.mode = Navigation.Mode.Explicit;
            navigation.selectOnUp = m_rows[(i + m_rows.Count - 1) % m_rows.Count].GetComponent<Selectable>();
            navigation.selectOnDown = m_rows[(i + 1) % m_rows.Count].GetComponent<Selectable>();
            m_rows[i].GetComponent<Selectable>().navigation = navigation;
        }
    }

    private int getFocusedRowIndex()
    {
        return m_rows.IndexOf(HUDManager.GetInstance().GetFocusedControl());
    }

    private IScrollListHandler getHandler()
    {
        if (m_eventReceiver == null)
        {
            return null;
        }
        foreach (Component component in m_eventReceiver.GetComponents<Component>())
        {
            IScrollListHandler handler = component as IScrollListHandler;
            if (handler != null)
            {
                return handler;
            }
        }
        return null;
    }

    public bool receiveInput(HUDInputSwitcher.UseResponse io_response, HUDInputSwitcher.InputState in_state)
    {
        // A list whose receiver is no list handler (a tip's text) leaves cancel to the window.
        if (getHandler() != null && in_state.getButtonState(InputController.ButtonType.Cancel).m_trigger)
        {
            io_response.useButton(InputController.ButtonType.Cancel);
            getHandler().OnCancelButton();
            return true;
        }
        int focused = getFocusedRowIndex();
        if (m_enableInfo && focused >= 0 && in_state.getButtonState(InputController.ButtonType.Info).m_trigger)
        {
            io_response.useButton(InputController.ButtonType.Info);
            getHandler().OnInfo(m_rows[focused].GetComponent<HUDCtrlIdContainer>().getHUDId());
            return true;
        }
        return false;
    }
}
