/*
 * Serializable pair linking a tab type to its page's root object.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class HUDCtrlTabGroupTypeToPage
{
	public HUDIdTab.eType	m_type;
	public GameObject		m_pageRootObject;
}
