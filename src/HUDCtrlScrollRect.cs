/*
 * Extends ScrollRect for pad-style focus navigation. Each LateUpdate first stops movement and
 * skips the frame while the content's size in view changes or is empty. It then scrolls toward a
 * newly focused child, runs the base scroll, and otherwise moves focus to a neighbor when the
 * focused item has left the view. After moves or resizes it deactivates content children outside
 * the viewport and reactivates visible ones along with their navigation targets. Page and wheel
 * scrolling clamp the content's anchored y between 0 and content height minus view height.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class HUDCtrlScrollRect : ScrollRect
{
	/// <summary>
	/// Built lazily by getNearestItem and reset to null only by clearItems; it is not rebuilt when
	/// children change in other ways.
	/// </summary>
	Selectable[]	m_selectableItemArray = null;			// 子供の要素
	/// <summary>
	/// The focus the scroll has caught up with. A focused object that differs from it keeps driving
	/// scrolling every frame until it is recorded here.
	/// </summary>
	GameObject		m_lastFocusedControl = null;			// 最後にフォーカスしていたオブジェクト

	/// <summary>
	/// When false, the next UpdateItemVisible recomputes visibility whatever the movement;
	/// clearItems and updateNavis clear it.
	/// </summary>
	bool		m_lastSetItemVisiblePosVIsValid				= false;
	/// <summary>
	/// Viewport centre y and height, in content space, at the last visibility recompute.
	/// </summary>
	float		m_lastSetItemVisiblePosV					= 0.0f;
	float		m_lastSetItemVisibleWidthV					= 0.0f;

	/// <summary>
	/// Content size in view space from the previous frame, compared in updateInChangingContent.
	/// </summary>
	Vector3		m_lastContentSizeInView						= Vector3.zero;
	/// <summary>
	/// Stays true until the first LateUpdate that gets past updateInChangingContent, which stops
	/// velocity and resets the content to zero once.
	/// </summary>
	bool		m_clearVelocityOnInitial					= true;

	public void pageUp()
	{
		if( content != null )
		{
			// Moves up by one view height, clamped at 0. Example: anchored y 250 with view height
			// 200 gives 50; at y 0 the difference is 0, so the alert plays instead.
			Vector2 posNew		= new Vector2( content.anchoredPosition.x, content.anchoredPosition.y - viewRect.rect.size.y );
			if( posNew.y < 0.0f )
				posNew.y		= 0.0f;

			if( Mathf.Abs( content.anchoredPosition.y - posNew.y ) > 1.0f )	// 既にスクロールしきっている状態で、スクロールした時にSEが鬱陶しいので、差を見る
			{
				SetContentAnchoredPosition( posNew );
				HUDManager.PlaySESelect();

				return;
			}
		}
		
		HUDManager.PlaySEAlert();
	}

	public void pageDown()
	{
		if( content != null )
		{
			// Largest scroll offset; when the content is not taller than the view, nothing scrolls
			// and the alert plays.
			float posMax		= content.rect.size.y - viewRect.rect.size.y;
			if( posMax > 0.0f )
			{
				Vector2 posNew		= new Vector2( content.anchoredPosition.x, content.anchoredPosition.y + viewRect.rect.size.y );
				if( posNew.y > posMax )
					posNew.y		= posMax;

				if( Mathf.Abs( content.anchoredPosition.y - posNew.y ) > 1.0f )	// 既にスクロールしきっている状態で、スクロールした時にSEが鬱陶しいので、差を見る
				{
					SetContentAnchoredPosition( posNew );
					HUDManager.PlaySESelect();

					return;
				}
			}
		}

		HUDManager.PlaySEAlert();
	}

	public void pageScroll( float in_value )
	{
		if( content != null )
		{
			// Values within ±1 are ignored. Positive values scroll toward the top and negative
			// values toward the bottom by their magnitude, with the same clamps as the page
			// methods and no sound.
			if( in_value > 1.0f )
			{
				float add = in_value;

				Vector2 posNew		= new Vector2( content.anchoredPosition.x, content.anchoredPosition.y - add );
				if( posNew.y < 0.0f )
					posNew.y		= 0.0f;

				if( Mathf.Abs( content.anchoredPosition.y - posNew.y ) > 1.0f )	// 既にスクロールしきっている状態で、スクロールした時にSEが鬱陶しいので、差を見る
				{
					SetContentAnchoredPosition( posNew );
					return;
				}
			}
			else if( in_value < -1.0f )
			{
				float add = -in_value;

				float posMax		= content.rect.size.y - viewRect.rect.size.y;
				if( posMax > 0.0f )
				{
					Vector2 posNew		= new Vector2( content.anchoredPosition.x, content.anchoredPosition.y + add );
					if( posNew.y > posMax )
						posNew.y		= posMax;

					if( Mathf.Abs( content.anchoredPosition.y - posNew.y ) > 1.0f )	// 既にスクロールしきっている状態で、スクロールした時にSEが鬱陶しいので、差を見る
					{
						SetContentAnchoredPosition( posNew );
						return;
					}
				}
			}
		}
	}

	public void clearItems()
	{
		m_selectableItemArray = null;
		if( content != null )
		{
			RectTransform			rtTarget 		= content.transform as RectTransform;
			if( rtTarget != null )
			{
				// Children are copied into an array first, so the destroy loop does not walk the
				// live child list.
				GameObject[]		itemList		= new GameObject[rtTarget.childCount];

				for( int i = 0; i < rtTarget.childCount; ++i )
				{
					itemList[i]						= rtTarget.GetChild(i).gameObject;
				}

				for( int i = 0; i < itemList.Length; ++i )
				{
					GameObject item = itemList[i];
					Destroy( item );
					itemList[i]		= null;
				}
			}
		}
		// A zero size makes the next updateInChangingContent see a change and stop movement.
		m_lastContentSizeInView = Vector3.zero;
		m_lastFocusedControl = null;
		m_lastSetItemVisiblePosVIsValid				= false;
	}

	/// <summary>
	/// Depth-first: each child's own Selectable comes before those of its descendants. Children
	/// without a RectTransform are skipped with their whole subtree.
	/// </summary>
	Selectable[] getAllSelectableChild( RectTransform in_rtTarget )
	{
		List<Selectable> listSelectable = new List<Selectable>();

		if( in_rtTarget != null )
		{
			for( int i = 0; i < in_rtTarget.childCount; ++i )
			{
				RectTransform rtItem = in_rtTarget.GetChild(i) as RectTransform;
				if( rtItem == null )
					continue;

				Selectable csSelectable = rtItem.gameObject.GetComponent<Selectable>();
				if( csSelectable != null )
				{
					listSelectable.Add( csSelectable );
				}

				Selectable[] childList = getAllSelectableChild( rtItem );
				for( int j = 0; j < childList.Length; ++j )
				{
					listSelectable.Add( childList[j] );
				}
			}
		}

		return listSelectable.ToArray();
	}

	/// <summary>
	/// Finds the selectable under content nearest to in_itemCur within 45 degrees of in_dir. Both
	/// measures scale with the length of in_dir, which is not normalized.
	/// </summary>
	GameObject getNearestItem( RectTransform in_itemCur, Vector2 in_dir )
	{
		if( viewport == null )
			return null;
		RectTransform rtViewport = viewport.transform as RectTransform;
		if( rtViewport == null )
			return null;
		if( content == null )
			return null;

		Bounds	boundsView				= new Bounds( viewRect.rect.center, viewRect.rect.size );
		Bounds	boundsItemCur			= getTargetBoundsInViewRect( in_itemCur );

		// 候補から探す
		float	findLongitudinal		= 0.0f;
		float	findTransverse			= 0.0f;
		GameObject findItem				= null;
		if( m_selectableItemArray == null )
		{
			m_selectableItemArray		= getAllSelectableChild( content );
		}
		for( int i = 0; i < m_selectableItemArray.Length; ++i )
		{
			RectTransform rtItem 				= m_selectableItemArray[i].gameObject.transform as RectTransform;
			if( rtItem == in_itemCur )
				continue;
			
			Bounds	boundsItem			= getTargetBoundsInViewRect( rtItem );

			// Per axis, the gap between the candidate's edge and the current item's edge on the
			// side where the candidate sticks out; 0 when it does not stick out on either side.
			Vector2 btmDiff				= Vector2.zero;
			if( boundsItemCur.min.x > boundsItem.min.x )
			{
				btmDiff.x				= boundsItem.min.x - boundsItemCur.min.x;
			}
			else if( boundsItemCur.max.x < boundsItem.max.x )
			{
				btmDiff.x				= boundsItem.max.x - boundsItemCur.max.x;
			}
			if( boundsItemCur.min.y > boundsItem.min.y )
			{
				btmDiff.y				= boundsItem.min.y - boundsItemCur.min.y;
			}
			else if( boundsItemCur.max.y < boundsItem.max.y )
			{
				btmDiff.y				= boundsItem.max.y - boundsItemCur.max.y;
			}

			float longitudinal			= Vector2.Dot( btmDiff, in_dir );
			if( longitudinal < 0.0f )
				continue;

			// Cross product: the sideways offset. Candidates whose sideways offset exceeds their
			// forward distance lie outside the cone.
			float transverse			= btmDiff.x * in_dir.y - btmDiff.y * in_dir.x;
			float transverseAbs			= Mathf.Abs( transverse );
			if( longitudinal < transverseAbs )			// 幅方向の移動量
				continue;

			if( findItem != null )
			{
				// A candidate farther by more than 0.5 is skipped; within ±0.5 of the best, the
				// one with the smaller sideways offset wins.
				if( findLongitudinal + 0.5f < longitudinal )		// 近いやつが優先
					continue;

				if( findLongitudinal - 0.5f < longitudinal )
				{										// 距離が同じならば、幅方向で近いやつ
					if( findTransverse < transverseAbs )
						continue;
				}
			}

			// 飛びすぎ防止
			const float	s_flyInterVert		= 10.0f;	// ItemViewを少し超えたところまで表示しておく
			// These checks run after the tie-break, so a candidate rejected here never replaces
			// the current best. A candidate is rejected when its bottom is less than 10 above the
			// view bottom or its top is more than 10 above the view top.
			if( boundsView.min.y + s_flyInterVert > boundsItem.min.y )	// 下にスクロールして消えた ２つ以上先から選ばれている状態
				continue;
			if( boundsView.max.y + s_flyInterVert < boundsItem.max.y )	// 上にスクロールして消えた ２つ以上先から選ばれている状態
				continue;

			findItem			= rtItem.gameObject;
			findLongitudinal	= longitudinal;
			findTransverse		= transverseAbs;
		}

		return findItem;
	}

	void moveItemToViewport()
	{
		if( viewport == null )
			return;
		RectTransform rtViewport = viewport.transform as RectTransform;
		if( rtViewport == null )
			return;
		if( content == null )
			return;

		// Falls back to the focused control of the owning window when no focus has been recorded
		// yet.
		GameObject objCurSelectItem = m_lastFocusedControl;
		if( objCurSelectItem == null )
		{
			objCurSelectItem = HUDManager.GetInstance().GetFocusedControlInBelongedWndBase( gameObject );
			if( objCurSelectItem == null )
				return;
		}

		RectTransform rtItem = objCurSelectItem.transform as RectTransform;
		if( rtItem == null )
			return;

		Bounds	boundsView				= new Bounds( viewRect.rect.center, viewRect.rect.size );
		Bounds	boundsItem				= getTargetBoundsInViewRect( rtItem );
		Vector2	btmDiff					= Vector2.zero;
		// Signed offset that would bring the item's outside edge back to the view. Example: an
		// item whose bottom is 30 below the view bottom gives (0, 30), so the search looks upward.
		if( boundsView.min.x > boundsItem.min.x )
		{
			btmDiff.x					= boundsView.min.x - boundsItem.min.x;
		}
		else if( boundsView.max.x < boundsItem.max.x )
		{
			btmDiff.x					= boundsView.max.x - boundsItem.max.x;
		}
		if( boundsView.min.y > boundsItem.min.y )
		{
			btmDiff.y					= boundsView.min.y - boundsItem.min.y;
		}
		else if( boundsView.max.y < boundsItem.max.y )
		{
			btmDiff.y					= boundsView.max.y - boundsItem.max.y;
		}

		// 上下方向が優先
		if( btmDiff.sqrMagnitude > 0.01f )
		{
			// Only the larger axis is kept, and a tie goes to vertical. The 0.01 squared threshold
			// ignores gaps under about 0.1.
			if( btmDiff.x * btmDiff.x > btmDiff.y * btmDiff.y )		// 垂直より水平が上
			{
				btmDiff.y		= 0.0f;
			}
			else													// 水平より垂直が上
			{
				btmDiff.x		= 0.0f;
			}

			GameObject objFind = getNearestItem( rtItem, btmDiff );
			if( objFind != null )
			{
				HUDManager.GetInstance().SetFocusControl( objFind );
				// Recording the new item makes next frame's focus check treat it as already
				// handled instead of scrolling to it.
				m_lastFocusedControl = objFind;
			}
		}
	}

	/// <summary>
	/// Square of the smallest child height found by setItemAryVisible; 1 until then and after
	/// updateNavis. Example: a smallest height of 40 gives 1600, so a 30-unit scroll does not
	/// trigger a recompute but a 41-unit one does.
	/// </summary>
	float		m_minimamItemWidthVSq					= 1.0f;
	protected void UpdateItemVisible()
	{
		if( content != null && viewport != null )
		{
			RectTransform rtViewport = viewport.transform as RectTransform;
			if( rtViewport != null )
			{
				Bounds		boundsView				= getTargetBoundsInContent( rtViewport );

				float 		moveV					= boundsView.center.y - m_lastSetItemVisiblePosV;
				float		allwV					= boundsView.size.y - m_lastSetItemVisibleWidthV;

				if( !m_lastSetItemVisiblePosVIsValid || moveV * moveV > m_minimamItemWidthVSq || allwV * allwV > 1.0f )
				{
					m_lastSetItemVisiblePosVIsValid				= true;
					m_lastSetItemVisiblePosV					= boundsView.center.y;
					m_lastSetItemVisibleWidthV					= boundsView.size.y;

					// Deactivating first and activating second lets a navigation neighbour that
					// was switched off in the first pass be switched back on.
					setItemAryVisible( false );
					setItemAryVisible( true );
				}
			}
		}
	}

	void setItemAryVisible( bool in_setVisible )
	{
		if( content == null )
			return;
		if( viewport == null )
			return;
		RectTransform rtViewport = viewport.transform as RectTransform;
		if( rtViewport == null )
			return;

		Bounds		boundsView			= getTargetBoundsInContent( rtViewport );

		float 		minWidthV			= -1.0f;
		for( int i = 0; i < content.childCount; ++i )
		{
			RectTransform rtItem		= content.GetChild(i) as RectTransform;
			if( rtItem == null )
				continue;

			// Tracks the smallest child height; it is stored only if it ends up positive.
			if( (minWidthV < 0.0f) || (rtItem.sizeDelta.y < minWidthV && rtItem.sizeDelta.y > 0.0f) )
			{
				minWidthV				= rtItem.sizeDelta.y;
			}

			// Measured from localPosition with a full item height of slack on each side. Example:
			// with the view at y -300 to 0, an item at y 50 and height 40 is hidden, since 10 > 0.
			if( rtItem.localPosition.y - rtItem.sizeDelta.y > boundsView.max.y ||
				rtItem.localPosition.y + rtItem.sizeDelta.y < boundsView.min.y )
			{
				if( !in_setVisible )
				{
					rtItem.gameObject.SetActive( false );
				}
			}
			else
			{
				if( in_setVisible )
				{
					rtItem.gameObject.SetActive( true );

					Selectable cs = rtItem.gameObject.GetComponent<Selectable>();
					if( cs != null )
					{
						Navigation nv	= cs.navigation;

						// Neighbours are activated even outside the view, so directional focus can
						// move onto them.
						if( nv.selectOnLeft != null )	nv.selectOnLeft.gameObject.SetActive( true );
						if( nv.selectOnRight != null )	nv.selectOnRight.gameObject.SetActive( true );
						if( nv.selectOnUp != null )		nv.selectOnUp.gameObject.SetActive( true );
						if( nv.selectOnDown != null )	nv.selectOnDown.gameObject.SetActive( true );
					}
				}
			}
		}

		if( minWidthV > 0.0f )
		{
			m_minimamItemWidthVSq						= minWidthV * minWidthV;
		}
	}

	public void updateNavis()
	{
		m_lastSetItemVisiblePosVIsValid				= false;		// vertical 移動量が少ないとボタンの状態が更新できない問題らしい。０に戻すと倒れなくなったため、０に戻してあげて再評価する。
		m_minimamItemWidthVSq						= 1.0f;			// vertical 移動量の上限値も初期化しないと次回の移動が小さくて状態が更新されない
	}

	/// <summary>
	/// The early return skips base scrolling while the content is changing. moveItemToViewport is
	/// skipped in frames where focus-driven scrolling ran, so the two do not fight. Visibility is
	/// updated last, once positions are final.
	/// </summary>
	override protected void LateUpdate()
	{
		if( updateInChangingContent() )
			return;

		bool movingByItemFocus = updateScrollingByChangingFocusedObject();

		base.LateUpdate();

		if( m_clearVelocityOnInitial )					// VelocityをクリアしてからスクロールさせてSetContentAnchoredPositionと干渉する問題の予防
		{
			StopMovement();
			if( content != null )
			{
				((RectTransform)content.transform).anchoredPosition = Vector2.zero;
			}
			m_clearVelocityOnInitial = false;
		}
		if( !movingByItemFocus )
		{
			moveItemToViewport();						// スクロール枠の外にはみ出たItemのカーソルを戻す
		}

		UpdateItemVisible();
	}

	// in_target座標のViewRect内での座標
	public Bounds getTargetBoundsInViewRect( RectTransform in_target )
	{
		Vector3[] cornerArray				= new Vector3[4];
		in_target.GetWorldCorners( cornerArray );
		Matrix4x4 mtxLocal					= viewRect.worldToLocalMatrix;
		Vector3 minLocal					= mtxLocal.MultiplyPoint3x4( cornerArray[0] );
		Vector3 maxLocal					= minLocal;
		Bounds result = new Bounds();
		for( int i = 1; i < 4; ++i )
		{
			Vector3 val						= mtxLocal.MultiplyPoint3x4( cornerArray[i] );
			minLocal						= Vector3.Min( val, minLocal );
			maxLocal						= Vector3.Max( val, maxLocal );
		}
		result								= new Bounds( minLocal, Vector3.zero );
		result.Encapsulate( maxLocal );

		return result;
	}
	
	// in_target座標のcontent内での座標
	public Bounds getTargetBoundsInContent( RectTransform in_target )
	{
		Vector3[] cornerArray				= new Vector3[4];
		in_target.GetWorldCorners( cornerArray );
		Matrix4x4 mtxLocal					= content.worldToLocalMatrix;
		Vector3 minLocal					= mtxLocal.MultiplyPoint3x4( cornerArray[0] );
		Vector3 maxLocal					= minLocal;
		Bounds result = new Bounds();
		for( int i = 1; i < 4; ++i )
		{
			Vector3 val						= mtxLocal.MultiplyPoint3x4( cornerArray[i] );
			minLocal						= Vector3.Min( val, minLocal );
			maxLocal						= Vector3.Max( val, maxLocal );
		}
		result								= new Bounds( minLocal, Vector3.zero );
		result.Encapsulate( maxLocal );

		return result;
	}

	/// <summary>
	/// Acts only when the focused object is under content and is not m_lastFocusedControl. It
	/// returns true in that case even when no scroll is needed.
	/// </summary>
	bool updateScrollingByChangingFocusedObject()
	{
		bool movingByItemFocus = false;

		if( content != null )
		{
			// 現在フォーカスしているオブジェクトを取得し、スクロール枠の内側にいるかどうかを調査する
			GameObject objCurSelectItem = HUDManager.GetInstance().GetFocusedControl();
			if( objCurSelectItem != null )
			{
				if( HUDManager.isChildGameObject( content.gameObject, objCurSelectItem ) )
				{
					// フォーカスしているオブジェクトが変わっていなければスルー
					if( m_lastFocusedControl != objCurSelectItem )
					{
						movingByItemFocus								= true;	// スクロールさせていい場合ここ

						Bounds	boundsView								= new Bounds( viewRect.rect.center, viewRect.rect.size );

						RectTransform rtItem							= objCurSelectItem.transform as RectTransform;
						Bounds	boundsItem								= getTargetBoundsInViewRect( rtItem );
						Vector2	scrollDiff								= Vector2.zero;
						if( boundsView.min.x > boundsItem.min.x )
						{
							scrollDiff.x								= boundsItem.min.x - boundsView.min.x;
						}
						else if( boundsView.max.x < boundsItem.max.x )
						{
							scrollDiff.x								= boundsItem.max.x - boundsView.max.x;
						}
						if( boundsView.min.y > boundsItem.min.y )
						{
							scrollDiff.y								= boundsItem.min.y - boundsView.min.y;
						}
						else if( boundsView.max.y < boundsItem.max.y )
						{
							scrollDiff.y								= boundsItem.max.y - boundsView.max.y;
						}

						if( scrollDiff.sqrMagnitude > 0.0f )
						{
							// Gaps under 10 are closed fully and the focus is recorded. Larger
							// gaps close by 30% per frame without recording. Example: a gap of 100
							// shrinks to 70, 49, 34.3, 24, 16.8, 11.8 and then 8.2, which is
							// closed.
							if( scrollDiff.sqrMagnitude < 10.0f * 10.0f )		// 10ピクセルちょっとだけ動かす場合は即適用
							{
								m_lastFocusedControl				= objCurSelectItem;
							}
							else
							{
								scrollDiff							*= 0.3f;		// 動かしすぎた場合は、何度も呼ばれるので徐々に閾値を超えられる感じで、フォーカスをきっちり動かして表示する
							}

							SetContentAnchoredPosition( content.anchoredPosition - scrollDiff );	// →でスクロールを必要としないアイテムに選択を変更した場合に、もといたところにスクロールしてしまう
						}
						else
						{
							m_lastFocusedControl					= objCurSelectItem;
						}
					}
				}
			}
		}

		return movingByItemFocus;
	}

	// スクロール枠の中にあるコントロールたちの座標の幅や高さを返す
	Vector3 getContentSizeInView()
	{
		if( content != null )
		{
			Vector3[] cornerArray				= new Vector3[4];
			content.GetWorldCorners( cornerArray );
			Matrix4x4 mtxLocal					= viewRect.worldToLocalMatrix;
			Vector3 minLocal					= mtxLocal.MultiplyPoint3x4( cornerArray[0] );
			Vector3 maxLocal					= minLocal;
			for( int i = 1; i < 4; ++i )
			{
				Vector3 val						= mtxLocal.MultiplyPoint3x4( cornerArray[i] );
				minLocal						= Vector3.Min( val, minLocal );
				maxLocal						= Vector3.Max( val, maxLocal );
			}

			return maxLocal - minLocal;
		}
		return Vector3.zero;
	}

	bool updateInChangingContent()
	{
		// スクロールが止まってから、内容を変更する場合、ここがないと本来止まった位置とスクロールの停止命令後のズレから、表示がおかしくなる
		// content( スクロール枠の内側全体 )が変更しているときは、止める
		Vector3 szCur						= getContentSizeInView();
		Vector3 diff						= (m_lastContentSizeInView - szCur);
		m_lastContentSizeInView				= szCur;
		// The stored size updates on every call, so the frame after a change passes again if the
		// size has settled.
		if( diff.sqrMagnitude > 0.0f ||									// スクロールの内容が更新されていたら
			szCur.x * szCur.x < 1.0f ||									// 要素が何もなかったら
			szCur.y * szCur.y < 1.0f )									// 要素が何もなかったら
		{
			StopMovement();
			return true;
		}

		return false;
	}
}
