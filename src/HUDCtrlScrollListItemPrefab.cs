using System;
using UnityEngine;

/// <summary>
/// Serializable settings for one kind of scroll list entry: its list type, item prefab and
/// empty-list message id.
/// </summary>
[Serializable]
public class HUDCtrlScrollListItemPrefab {
	// アイテムが一つもないときにぺアで表示するかどうか（例：所持アイテム一覧画面など）
	public HUDCtrlScrollList.eListType		m_type;
	// 表示するアイテムのプレハブ
	public GameObject						m_itemPrefab;
	// m_typeがempty以外が選択されたとき、空の時に表示するメッセージ
	public string							m_emptyMessageId;
}
