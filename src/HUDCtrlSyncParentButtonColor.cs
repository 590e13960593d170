/*
 * Each frame reads the parent's CanvasRenderer colour and, on the first run or whenever it
 * changes, applies it to this object's CanvasRenderer and every descendant's. Nothing happens when
 * the parent or its CanvasRenderer is missing.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDCtrlSyncParentButtonColor : MonoBehaviour
{
	/// <summary>
	/// Starts true, so the first Update copies the colour even when it equals white.
	/// </summary>
	bool					m_dirty					= true;
	Color					m_colPrev				= Color.white;

	void Update()
	{
		if( gameObject.transform.parent == null )
			return;

		CanvasRenderer cs = gameObject.transform.parent.gameObject.GetComponent<CanvasRenderer>();
		if( cs == null )
			return;

		// 親の色が変わっていない場合は何もしない
		Color	col		= cs.GetColor();
		if( !m_dirty && m_colPrev == col )
			return;

		// いじっていないか、色がかわったならば
		setColorCascade( gameObject.transform, col );
		m_dirty			= false;
		m_colPrev		= col;
	}

	// 子要素の色も同様に合わせる
	// 0 alpha が入った場合に透明部分に反応しなかったり
	// border部分が透明部分にならってボタンが押しづらくなる問題を解決

	void setColorCascade( Transform in_cur, Color in_color )
	{
		if( in_cur == null )
			return;

		CanvasRenderer cvRenderer = in_cur.GetComponent<CanvasRenderer>();
		if( cvRenderer != null )
		{
			cvRenderer.SetColor( in_color );
		}

		for( int i = 0; i < in_cur.childCount; ++i )
		{
			setColorCascade( in_cur.GetChild( i ), in_color );
		}
	}
}
