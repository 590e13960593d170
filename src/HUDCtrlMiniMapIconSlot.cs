/*
 * Keeps a set of character definition ids and draws one icon per id on m_basePanel. addChara,
 * delChara and delCharaAll only edit the list and mark it dirty; Update then rebuilds every icon
 * from the sorted ids, using the layout array that matches the count. Each icon fades through its
 * own showAnimator. Up to six icons fade in once and stay; larger counts are split into groups of
 * six that take turns on the six-person positions.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HUDCtrlMiniMapIconSlot : MonoBehaviour {
	[SerializeField,Tooltip("一人の時の位置")]
	private GameObject[]					m_posAry1;
	[SerializeField,Tooltip("二人の時の位置")]
	private GameObject[]					m_posAry2;
	[SerializeField,Tooltip("三人の時の位置")]
	private GameObject[]					m_posAry3;
	[SerializeField,Tooltip("四人の時の位置")]
	private GameObject[]					m_posAry4;
	[SerializeField,Tooltip("五人の時の位置")]
	private GameObject[]					m_posAry5;
	[SerializeField,Tooltip("六人以上の時の位置")]
	private GameObject[]					m_posAry6;

	[SerializeField,Tooltip("七人以上の時の切り変え間隔([sec])")]
	private float							m_swappingDelayTime = 1.0f;

	private const int						MAX_COUNT_SHOW_SAME_TIME = 6;
	[SerializeField,Tooltip("貼り付け元")]
	private GameObject						m_basePanel;

	private List<int>						m_charDefAry		= new List<int>();
	private bool							m_dirty				= false;
	private iconNode[]						m_iconNodeAry;

	/// <summary>
	/// A per-icon fade state machine. m_delayNextAnimation counts down the current state, and at
	/// zero the state advances: waitStart or hide goes to toShow (tweenTime), then show (showTime),
	/// then toHide (tweenTime), then hide (hideTime). An infinite show never leaves show.
	/// </summary>
	private class showAnimator {
		private enum eAnimation {
			waitStart,
			hide,
			show,
			toHide,
			toShow,
		}

		private float						m_showTime			= 0.0f;
		private float						m_hideTime			= 0.0f;
		private float						m_tweenTime			= 0.0f;

		private bool						m_showInfinity		= false;
		private eAnimation					m_animation;
		private float						m_delayNextAnimation= 0.0f;

		/// <summary>
		/// Example with 14 icons, showTime 1 and tweenTime 0.1: maxGroupNum is (14 + 5) / 6 = 3 and
		/// hideTime is 1 × 2 + 0.1 × 1 = 2.1. Icon 7 is in group 1 and starts after 1.1; icon 13
		/// starts after 2.2. Each cycle is 0.1 + 1 + 0.1 + 2.1 = 3.3, three slots of 1.1, so one
		/// group fades out while the next fades in.
		/// </summary>
		public static showAnimator create( float in_showTime, float in_tweenTime, int in_indexInSlot, int in_countInSlot ) {
			var instance				= new showAnimator();
			instance.m_showTime			= in_showTime;
			instance.m_tweenTime		= in_tweenTime;
			// With six or fewer icons there is no hide phase and no start offset, so every icon
			// fades in at once and stays.
			if( in_countInSlot <= MAX_COUNT_SHOW_SAME_TIME ) {
				instance.m_showInfinity	= true;
				instance.m_hideTime		= 0.0f;
				instance.m_delayNextAnimation	= 0.0f;
			}
			else {
				instance.m_showInfinity	= false;
				// 自分が何組目のグループの自分なのか
				int groupIndex			= in_indexInSlot / MAX_COUNT_SHOW_SAME_TIME;
				// 総グループ数
				int maxGroupNum			= (in_countInSlot + (MAX_COUNT_SHOW_SAME_TIME - 1)) / MAX_COUNT_SHOW_SAME_TIME;
				// 非表示時間はまず自分の前のグループの表示＋トゥイーンの時間分
				instance.m_hideTime		= (in_showTime * (maxGroupNum - 1)) + (in_tweenTime * (maxGroupNum - 2));
				// トゥイーンと自分自身の前のグループの表示時間分オフセット
				instance.m_delayNextAnimation	= ( in_tweenTime + in_showTime ) * groupIndex;
			}
			instance.m_animation		= eAnimation.waitStart;
			return instance;
		}

		public float update( float in_deltaTime ) {
			updateState( in_deltaTime );
			return getAlpha();
		}

		private void updateState( float in_deltaTime ) {
			// The state advances only on the update after the countdown reaches zero or below. Any
			// overshoot is dropped rather than carried into the next state.
			if( m_delayNextAnimation > 0.0f ) {
				m_delayNextAnimation	-= in_deltaTime;
			}
			else {
				switch( m_animation ) {
					case eAnimation.waitStart:
					case eAnimation.hide:
						m_animation		= eAnimation.toShow;
						m_delayNextAnimation = m_tweenTime;
						break;
					case eAnimation.show:
						if( !m_showInfinity ) {
							m_animation		= eAnimation.toHide;
							m_delayNextAnimation = m_tweenTime;
						}
						break;
					case eAnimation.toHide:
						m_animation		= eAnimation.hide;
						m_delayNextAnimation = m_hideTime;
						break;
					case eAnimation.toShow:
						m_animation		= eAnimation.show;
						m_delayNextAnimation = m_showTime;
						break;
				}
			}
		}

		/// <summary>
		/// Fades are computed from the remaining countdown. With tweenTime 0.1 and 0.025 left,
		/// toShow gives 1 − 0.25 = 0.75 and toHide gives 0.25. A zero tween time jumps straight to
		/// the end value.
		/// </summary>
		private float getAlpha() {
			switch( m_animation ) {
				case eAnimation.waitStart:
					return 0.0f;
				case eAnimation.hide:
					return 0.0f;
				case eAnimation.show:
					return 1.0f;
				case eAnimation.toHide:
					if( m_tweenTime > 0.0f ) {
						return Mathf.Clamp( m_delayNextAnimation / m_tweenTime, 0.0f, 1.0f );
					}
					else {
						return 0.0f;
					}
				case eAnimation.toShow:
					if( m_tweenTime > 0.0f ) {
						return Mathf.Clamp( 1.0f - (m_delayNextAnimation / m_tweenTime), 0.0f, 1.0f );
					}
					else {
						return 1.0f;
					}
				default:
					return 0.0f;
			}
		}
	}

	/// <summary>
	/// An icon built at runtime: a CanvasGroup root at 0.3 scale holding a black shadow image
	/// offset by (2, −2) under a white icon image, both using the character's icon sprite. Its own
	/// Update feeds the animator's alpha into the CanvasGroup.
	/// </summary>
	private class iconNode : MonoBehaviour {
		private const int					CHARA_ICON_MAX_WIDTH = 180;
		private CanvasGroup					m_cgSelf;

		private showAnimator				m_showAnimator;

		public static iconNode createIcon( int in_charDefId, GameObject in_basePanel, Vector2 in_localPosition, float in_showTime, float in_tweenTime, int in_indexInSlot, int in_countInSlot ) {
			GameObject	createObj		= new GameObject();
			var cg						= createObj.AddComponent<CanvasGroup>();
			var trans					= createObj.AddComponent<RectTransform>();
			trans.SetParent( in_basePanel.transform, false );
			trans.localScale			= new Vector3( 0.3f, 0.3f, 1.0f );
			trans.localRotation			= Quaternion.identity;
			trans.localPosition			= new Vector3( in_localPosition.x, in_localPosition.y, 0.0f );

			var charDef					= g_db.CharDefine[in_charDefId];

			GameObject shadowObj		= new GameObject();
			var shadowTrans				= shadowObj.AddComponent<RectTransform>();
			shadowTrans.SetParent( trans );
			shadowTrans.localScale		= Vector3.one;
			shadowTrans.localRotation	= Quaternion.identity;
			shadowTrans.localPosition	= new Vector3( 2.0f, -2.0f, 0.0f );
			var shadowImg				= shadowObj.AddComponent<Image>();
			shadowImg.sprite			= HUDMdlIconManager.GetInstance().CreateSprite( charDef.icondataId );
			shadowTrans.sizeDelta		= getMatchSize( shadowImg.sprite );
			shadowImg.color				= Color.black;
			
			GameObject iconObj			= new GameObject();
			var iconTrans				= iconObj.AddComponent<RectTransform>();
			iconTrans.SetParent( trans );
			iconTrans.localScale		= Vector3.one;
			iconTrans.localRotation		= Quaternion.identity;
			iconTrans.localPosition		= Vector3.zero;
			var iconImg					= iconObj.AddComponent<Image>();
			iconImg.sprite				= HUDMdlIconManager.GetInstance().CreateSprite( charDef.icondataId );
			iconTrans.sizeDelta			= getMatchSize( iconImg.sprite );
			iconImg.color				= Color.white;

			var component				= createObj.AddComponent<iconNode>();
			component.m_cgSelf			= cg;
			cg.alpha					= 0.0f;
			component.m_showAnimator	= showAnimator.create( in_showTime, in_tweenTime, in_indexInSlot, in_countInSlot );
			return component;
		}

		/// <summary>
		/// Fits the sprite into a 180 by 180 box while keeping its aspect ratio. A 200 × 100 sprite
		/// gives 180 × 90, and a 100 × 200 sprite gives 90 × 180.
		/// </summary>
		private static Vector2 getMatchSize( Sprite in_sprite ) {
			if( in_sprite != null ) {
				if( in_sprite.rect.width > in_sprite.rect.height ) {
					return new Vector2( CHARA_ICON_MAX_WIDTH, CHARA_ICON_MAX_WIDTH * (in_sprite.rect.height / in_sprite.rect.width) );
				}
				else {
					return new Vector2( CHARA_ICON_MAX_WIDTH * (in_sprite.rect.width / in_sprite.rect.height), CHARA_ICON_MAX_WIDTH );
				}
			}
			else {
				return Vector2.zero;
			}
		}

		private void Update() {
			m_cgSelf.alpha				= m_showAnimator.update( Time.deltaTime );
		}

		public void destroy() {
			Destroy( gameObject );
		}
	}

	private Vector2 getPosFromGameObject( GameObject in_tar ) {
		if( in_tar != null ) {
			return new Vector2( in_tar.transform.localPosition.x, in_tar.transform.localPosition.y );
		}
		else {
			// A missing slot object places the icon at a far-off point instead of failing.
			return new Vector2( 100000.0f, 100000.0f );
		}
	}

	/// <summary>
	/// Above six icons, the index modulo six reuses m_posAry6, so each group shares the same six
	/// spots. For example, icon 8 of 14 takes m_posAry6[2], the same spot as icon 2.
	/// </summary>
	private Vector2 getIconPosition( int in_idx, int in_maxCount ) {
		switch( in_maxCount ) {
			case 1:	return getPosFromGameObject( m_posAry1[in_idx] );
			case 2:	return getPosFromGameObject( m_posAry2[in_idx] );
			case 3:	return getPosFromGameObject( m_posAry3[in_idx] );
			case 4:	return getPosFromGameObject( m_posAry4[in_idx] );
			case 5:	return getPosFromGameObject( m_posAry5[in_idx] );
			case 6: return getPosFromGameObject( m_posAry6[in_idx] );
			default: {
				if( in_maxCount > MAX_COUNT_SHOW_SAME_TIME ) {
					return getPosFromGameObject( m_posAry6[in_idx % MAX_COUNT_SHOW_SAME_TIME] );
				}
				else {
					return getPosFromGameObject( null );
				}
			}
		}
	}

	

	// Update is called once per frame
	void Update() {
		// Rebuilding here lets several add or delete calls made in one frame share a single
		// rebuild.
		if( m_dirty ) {
			destroyAllIconNode();
			createAllIconNode();
			m_dirty = false;
		}
	}

	/// <summary>
	/// A duplicate id is ignored and leaves the dirty flag unchanged.
	/// </summary>
	public void addChara(int in_charDefId) {
		foreach( var def in m_charDefAry ) {
			if( in_charDefId == def ) {
				return;
			}
		}
		m_charDefAry.Add( in_charDefId );
		m_dirty = true;
	}

	public void delChara(int in_charDefId) {
		if( m_charDefAry.Contains( in_charDefId ) ) {
			m_charDefAry.Remove( in_charDefId );
			m_dirty = true;
		}
	}

	public void delCharaAll() {
		if( m_charDefAry.Count > 0 ) {
			m_charDefAry.Clear();
			m_dirty = true;
		}
	}

	private void createAllIconNode() {
		destroyAllIconNode();
		// Sorting a copy makes each icon's position depend on the id value, not on insertion
		// order. Ids added as 30, 10, 20 fill slots 0, 1, 2 as 10, 20, 30.
		var idAry					= m_charDefAry.ToArray();
		System.Array.Sort( idAry );	
		var createAry				= new iconNode[idAry.Length];
		for( int i=0;i<idAry.Length;++i ) {
			// The fade time is fixed at 0.1 seconds, and m_swappingDelayTime sets how long each
			// group stays shown.
			createAry[i]			= iconNode.createIcon( idAry[i], m_basePanel, getIconPosition( i, createAry.Length ), m_swappingDelayTime, 0.1f, i, createAry.Length );
		}
		destroyAllIconNode();
		m_iconNodeAry				= createAry;
	}

	private void destroyAllIconNode() {
		if( m_iconNodeAry != null ) {
			for( int i=0;i<m_iconNodeAry.Length;++i ) {
				m_iconNodeAry[i].destroy();
				m_iconNodeAry[i]	= null;
			}
			m_iconNodeAry			= null;
		}
	}
}
