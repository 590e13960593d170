/*
 * Plays one particle effect at a time on this object through EffectManager, chosen by index from
 * m_effectIdArray. It then pushes this object's layer and m_orderInLayer onto every renderer under
 * the effect, so the effect draws with the UI. updateItem releases the previous effect first, and
 * OnDestroy releases the last one.
 */
using UnityEngine;

public class HUDCtrlParticleEmitter : MonoBehaviour {
	[SerializeField,Tooltip("それぞれ表示させるパーティクルの番号(MPF_FX_03_1_blの上から0,1,2...)")]
	protected int[]				m_effectIdArray;
	private EffectHandle		m_effectHandle;

	[SerializeField,Tooltip("レイヤー内の描画順(大きい数字ほど手前)")]
	protected int				m_orderInLayer		= 200;
	
	void OnDestroy() {
		releaseEffect();
	}
	
	/// <summary>
	/// Walks the children first and then sets the object itself, so the whole hierarchy is covered.
	/// </summary>
	protected void setLayerCascade(GameObject in_target, int in_layer) {
		if( in_target != null ) {
			var trans				= in_target.transform;
			int childCount			= trans.childCount;
			for( int i=0;i<childCount;++i ) {
				setLayerCascade( trans.GetChild(i).gameObject, in_layer );
			}
			in_target.layer			= in_layer;
		}
	}

	protected void setOrderInLayerCascade( GameObject in_target, int in_order ) {
		if( in_target != null ) {
			var trans				= in_target.transform;
			int childCount			= trans.childCount;
			for( int i=0;i<childCount;++i ) {
				setOrderInLayerCascade( trans.GetChild(i).gameObject, in_order );
			}
			var renderAry			= in_target.GetComponents<Renderer>();
			foreach( var render in renderAry ) {
				render.sortingOrder	= in_order;
			}
		}
	}

	public virtual void updateItem(int in_index) {
		releaseEffect();
		// An index outside the array leaves no effect playing, because the old one has already
		// been released.
		if( m_effectIdArray != null &&
			m_effectIdArray.Length > in_index ) {
			m_effectHandle = EffectManager.GetInstance().SetEffectV3( Vector3.zero, m_effectIdArray[in_index], gameObject, 0, false, 1.0f );
			if( !object.ReferenceEquals( m_effectHandle, null ) ) {
				var kill				= m_effectHandle.GetKill();
				if( kill != null ) {
					setLayerCascade( kill.gameObject, gameObject.layer );
					setOrderInLayerCascade( kill.gameObject, m_orderInLayer );
				}
			}
		}
	}

	protected void releaseEffect() {
		if( m_effectHandle == null )
			return;
		EffectHandle prev_handle = m_effectHandle;
		// The field is cleared before Release, so a second call never releases the same handle
		// again.
		m_effectHandle = null;
		EffectManager.GetInstance().Release( prev_handle );
	}
}
