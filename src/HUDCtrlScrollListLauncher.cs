/*
 * Creates a scroll list control from a prefab the first time it is enabled and stretches it to
 * fill this object's rect. It forwards setup, refresh, dirty marking, the info trigger and input
 * to that list. The list type and sub-id are kept in fields, so values set before the list exists
 * are applied when OnEnable builds it. OnDisable saves the list's visible status, and the next
 * OnEnable hands it to rebuildList.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HUDCtrlScrollListLauncher : MonoBehaviour
{
	[SerializeField]
	[Tooltip("対応するスクロールコントロールのprefab")]
	GameObject						m_prefabCtrlScroll;				// 対応するスクロールコントロール
	[SerializeField]
	[Tooltip("対応するリストの内容")]
	HUDCtrlScrollList.eListType 	m_listType;						// 対応するリストの内容
	/// <summary>
	/// Has no SerializeField, so Unity does not save it with the component; it changes only through
	/// setList or setSubId.
	/// </summary>
	int								m_listTypeSubId;				// 対応するリストの内容
	[SerializeField]
	[Tooltip("アイテムが選択されたら通達する先")]
	GameObject						m_eventReceiver;				// 選択されたら通達する先
	/// <summary>
	/// Stays null until the list has been disabled once; while it is null, a re-enable does not
	/// rebuild the list.
	/// </summary>
	HUDCtrlScrollList.VisibleStatus	m_visibleStatus = null;			// 再取得時用の保存されているサイズ情報
	HUDCtrlScrollList				m_scrollList = null;			// 対応するリスト

	// 対応するリストをセットする
	public void setList( HUDCtrlScrollList.eListType in_list, int in_listSubId = 0 )
	{
		m_listType = in_list;
		m_listTypeSubId = in_listSubId;

		// Setup is skipped while the list is not created yet or the type is NONE; OnEnable later
		// applies the stored values.
		if( m_scrollList != null && m_listType != HUDCtrlScrollList.eListType.NONE )
		{
			m_scrollList.setup( in_list, in_listSubId );
		}
	}

	public void refreshList()
	{
		if( m_scrollList != null )
		{
			m_scrollList.refreshList();
		}
	}

	public void setSubId( int in_listSubId )
	{
		m_listTypeSubId = in_listSubId;

		if( m_scrollList != null && m_listType != HUDCtrlScrollList.eListType.NONE )
		{
			m_scrollList.setup( m_listType, in_listSubId );
		}
	}
	
	void OnEnable()
	{
		// スクロールコントロールを動的に作成
		if( m_scrollList == null )
		{
			if( m_prefabCtrlScroll != null )
			{
				// SetParent with worldPositionStays false keeps the prefab's local values; zero
				// offsets with anchors 0 to 1 then make it fill this rect.
				GameObject objScroll = Instantiate( m_prefabCtrlScroll );
				objScroll.transform.SetParent( this.transform, false );
				RectTransform rt = (RectTransform)objScroll.transform;
				rt.offsetMin		= Vector2.zero;
				rt.offsetMax		= Vector2.zero;
				rt.anchorMin		= Vector2.zero;
				rt.anchorMax		= Vector2.one;
				rt.localScale		= Vector3.one;

				HUDCtrlScrollList scroll = objScroll.GetComponent<HUDCtrlScrollList>();
				// If the prefab has no HUDCtrlScrollList or the type is NONE, the instance is
				// destroyed and m_scrollList stays null, so each later OnEnable tries again. The
				// receiver is set before setup.
				if( scroll != null && m_listType != HUDCtrlScrollList.eListType.NONE )
				{
					scroll.setEventReceiver( m_eventReceiver );
					scroll.setup( m_listType, m_listTypeSubId );
					m_scrollList = scroll;
				}
				else
				{
					Destroy( objScroll );
				}
			}
		}
		else if( m_visibleStatus != null )
		{
			m_scrollList.rebuildList( m_visibleStatus );
		}
	}

	void OnDisable()
	{
		if( m_scrollList != null )
		{
			m_visibleStatus = m_scrollList.getVisibleStatus();
		}
	}

	public void enableInfoTrigger()
	{
		if( m_scrollList != null )
		{
			m_scrollList.enableInfoTrigger();
		}
	}
	
	public void setDirty()
	{
		if( m_scrollList != null )
		{
			m_scrollList.setDirty();
		}
	}

	public HUDCtrlScrollList getScrollList()
	{
		return m_scrollList;
	}

	/// <summary>
	/// Returns false when no list has been created.
	/// </summary>
	public bool receiveInput( HUDInputSwitcher.UseResponse response, HUDInputSwitcher.InputState in_state )
	{
		HUDCtrlScrollList scroll = getScrollList();
		if( scroll != null )
		{
			return scroll.receiveInput( response, in_state );
		}

		return false;
	}
}
