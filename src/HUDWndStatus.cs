/*
 * Draws the player's condition face and a row of up to ten hearts from the player's status in the
 * save data. Each frame builds a new condition snapshot, and only when it differs from the last
 * drawn one are the face and hearts redrawn, with an effect on each heart that has just become
 * full. Heart values count half hearts, so one image shows two units. Independently of redraws,
 * when few heart units remain the first heart pulses on a cycle whose gap grows with remaining
 * life.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDWndStatus : HUDWndBase
{
	/// <summary>
	/// Snapshot of the player's life, heart values and condition, read from save data when it is
	/// constructed.
	/// </summary>
	private class condition
	{
		public int m_lifeValue;
		public int m_heartCurrentValue;
		public int m_heartMaxValue;
		public int m_condition;
		//----------
		public const int HEART_VALUE_MAX = 20;
		public const int HEART_VALUE_START_ALERT = 2;
		//--------------------
		public condition()
		{
			StatusData  player_status = SaveDataManager.GetInstance().GetSaveData().m_statusData;
			//----------
			m_lifeValue = player_status.m_life;
			// Current hearts round up and max hearts round down: life 1500 gives (2499*2)/2000 = 2
			// units, max life 3000 gives 3 units. Both are clamped to 0..20.
			m_heartCurrentValue = HUDWndStatus.condition.getHeartValue(player_status.m_life + 999);
			m_heartMaxValue = HUDWndStatus.condition.getHeartValue(player_status.m_maxlife);
			m_condition = (int)player_status.m_condition;
		}
		//--------------------
		public bool isEqual(condition in_tar)
		{
			// Life is not compared, so a life change that keeps the same heart units does not
			// trigger a redraw.
			if ( in_tar == null )
			{
				return false;
			}
			if ( in_tar.m_heartCurrentValue != this.m_heartCurrentValue )
			{
				return false;
			}
			if ( in_tar.m_heartMaxValue != this.m_heartMaxValue )
			{
				return false;
			}
			if ( in_tar.m_condition != this.m_condition )
			{
				return false;
			}
			return true;
		}
		private static int getHeartValue(int in_life)
		{
			// Integer division, so e.g. life 1999 gives 3998/2000 = 1 unit.
			int heart = (in_life * 2) / 2000;
			if ( heart < 0 )
			{
				return 0;
			}
			else if ( heart > HEART_VALUE_MAX )
			{
				return HEART_VALUE_MAX;
			}
			return heart;
		}
	}

	[SerializeField,Tooltip("絶好調時の顔の絵")]
	private Sprite m_faceVeryGood;
	[SerializeField,Tooltip("好調時の顔の絵")]
	private Sprite m_faceGood;
	[SerializeField,Tooltip("不調の時の絵")]
	private Sprite m_faceBad;
	[SerializeField,Tooltip("絶不調の時の絵")]
	private Sprite m_faceVeryBad;
	[SerializeField,Tooltip("コンディションアイコンの表示位置")]
	private Image m_facePos;
	[SerializeField,Tooltip("ハートの下地の絵")]
	private Sprite m_heartBase;
	[SerializeField,Tooltip("絶好調時のフルのハートの絵")]
	private Sprite m_heartFullVeryGood;
	[SerializeField,Tooltip("絶好調時の半分のハートの絵")]
	private Sprite m_heartHalfVeryGood;
	[SerializeField,Tooltip("好調時のフルのハートの絵")]
	private Sprite m_heartFullGood;
	[SerializeField,Tooltip("好調時の半分のハートの絵")]
	private Sprite m_heartHalfGood;
	[SerializeField,Tooltip("不調時のフルのハートの絵")]
	private Sprite m_heartFullBad;
	[SerializeField,Tooltip("不調時の半分のハートの絵")]
	private Sprite m_heartHalfBad;
	[SerializeField,Tooltip("絶不調時のフルのハートの絵")]
	private Sprite m_heartFullVeryBad;
	[SerializeField,Tooltip("絶不調時の半分のハートの絵")]
	private Sprite m_heartHalfVeryBad;
	[SerializeField,Tooltip("ハートを表示する位置その1")]
	private Image m_heartPos1;
	[SerializeField,Tooltip("ハートを表示する位置その2")]
	private Image m_heartPos2;
	[SerializeField,Tooltip("ハートを表示する位置その3")]
	private Image m_heartPos3;
	[SerializeField,Tooltip("ハートを表示する位置その4")]
	private Image m_heartPos4;
	[SerializeField,Tooltip("ハートを表示する位置その5")]
	private Image m_heartPos5;
	[SerializeField,Tooltip("ハートを表示する位置その6")]
	private Image m_heartPos6;
	[SerializeField,Tooltip("ハートを表示する位置その7")]
	private Image m_heartPos7;
	[SerializeField,Tooltip("ハートを表示する位置その8")]
	private Image m_heartPos8;
	[SerializeField,Tooltip("ハートを表示する位置その9")]
	private Image m_heartPos9;
	[SerializeField,Tooltip("ハートを表示する位置その10")]
	private Image m_heartPos10;
	/// <summary>
	/// Number of heart Image slots; matches the cases in getHeartImageByIndex.
	/// </summary>
	public const int HEART_IMAGE_NUM_MAX = 10;

	/// <summary>
	/// Last drawn snapshot, null until the first updateItem; setHeart compares against it to find
	/// hearts that became full.
	/// </summary>
	private condition m_currentCondition = null;

	private enum eHeartType
	{
		none,
		half,
		full,
		hide,
	}
	/// <summary>
	/// Condition is refreshed each frame only while this is zero.
	/// </summary>
	private int m_pauseCount = 0;

	//==============================================================================
	UnityEngine.Sprite getFace(int in_condition)
	{
		switch ( in_condition )
		{
		// Unknown condition values fall back to the very-good face.
		case (int)DataDefineEnumPlayerCondition.VERYGOOD:
		default:
			return m_faceVeryGood;
		case (int)DataDefineEnumPlayerCondition.GOOD:
			return m_faceGood;
		case (int)DataDefineEnumPlayerCondition.BAD:
			return m_faceBad;
		case (int)DataDefineEnumPlayerCondition.VERYBAD:
			return m_faceVeryBad;
		}
	}

	//==============================================================================
	void setFace(condition in_condition)
	{
		if ( m_facePos != null )
		{
			UnityEngine.Sprite sp = this.getFace(in_condition.m_condition);
			if ( sp != null )
			{
				m_facePos.sprite = sp;
			}
		}
	}

	//==============================================================================
	UnityEngine.Sprite getHeartSprite(int in_condition, eHeartType in_type)
	{
		switch ( in_type )
		{
		case eHeartType.half:
			switch ( in_condition )
			{
			case (int)DataDefineEnumPlayerCondition.VERYGOOD:
			default:
				return m_heartHalfVeryGood;
			case (int)DataDefineEnumPlayerCondition.GOOD:
				return m_heartHalfGood;
			case (int)DataDefineEnumPlayerCondition.BAD:
				return m_heartHalfBad;
			case (int)DataDefineEnumPlayerCondition.VERYBAD:
				return m_heartHalfVeryBad;
			}
		case eHeartType.full:
			switch ( in_condition )
			{
			case (int)DataDefineEnumPlayerCondition.VERYGOOD:
			default:
				return m_heartFullVeryGood;
			case (int)DataDefineEnumPlayerCondition.GOOD:
				return m_heartFullGood;
			case (int)DataDefineEnumPlayerCondition.BAD:
				return m_heartFullBad;
			case (int)DataDefineEnumPlayerCondition.VERYBAD:
				return m_heartFullVeryBad;
			}
		}
		// Empty hearts use the base sprite regardless of condition.
		return m_heartBase;
	}

	//==============================================================================
	/*!
	 *	@brief		ハートの位置取得
	 *	@param[in]	int in_index
	 *	@return		Image
	 */
	//==============================================================================
	Image getHeartImageByIndex(int in_index)
	{
		switch ( in_index )
		{
		case 0:
			return m_heartPos1;
		case 1:
			return m_heartPos2;
		case 2:
			return m_heartPos3;
		case 3:
			return m_heartPos4;
		case 4:
			return m_heartPos5;
		case 5:
			return m_heartPos6;
		case 6:
			return m_heartPos7;
		case 7:
			return m_heartPos8;
		case 8:
			return m_heartPos9;
		case 9:
			return m_heartPos10;
		default:
			return null;
		}
	}

	//==============================================================================
	/*!
	 *	@brief		ハートの上限値取得
	 *	@param[in]	int in_indexHeart
	 *	@return		int
	 */
	//==============================================================================
	int calcCheckValue(int in_indexHeart)
	{
		// Index i covers units 2i+1 (half) and 2i+2 (full); e.g. index 2 returns 5.
		return in_indexHeart * 2 + 1;
	}

	//==============================================================================
	/*!
	 *	@brief		ハートの種類取得
	 *	@param[in]	condition in_condition
	 *	@return		eHeartType
	 */
	//==============================================================================
	eHeartType calcHeartType(int in_indexHeart, condition in_condition)
	{
		int halfValue = this.calcCheckValue(in_indexHeart);
		//----------
		int current = in_condition.m_heartCurrentValue;
		int max = in_condition.m_heartMaxValue;
		// Current is clamped to max so overfilled life never draws more hearts than max allows.
		if ( current > max )
		{
			current = max;
		}
		//----------
		// フルハート判定
		if ( max < halfValue && in_indexHeart > 0 )
		{
			// Slots beyond the max are hidden, but the first slot always stays visible. Example
			// with current 3 and max 6: index 0 is full, index 1 half, index 2 empty, index 3
			// hidden.
			return eHeartType.hide;
		}
		else if ( current < halfValue )
		{
			return eHeartType.none;
		}
		else if ( current == halfValue )
		{
			return eHeartType.half;
		}
		return eHeartType.full;
	}

	//==============================================================================
	/*!
	 *	@brief		ハート変更
	 *	@param[in]	int in_index
	 *	@param[in]	condition in_condition
	 *	@param[in]	float in_effectDelay 再生開始時間
	 *	@return		float 次の再生時間
	 */
	//==============================================================================
	float setHeart(int in_index, condition in_condition, float in_effectDelay)
	{
		// Returned as the delay for the next heart, so hearts filling together play their effects
		// one after another.
		float setReturn    = in_effectDelay;	// 戻り値

		// check
		Image imagePos = this.getHeartImageByIndex(in_index);
		if ( imagePos == null )
		{
			return setReturn;
		}
		//----------
		eHeartType type = this.calcHeartType(in_index, in_condition);
		
		switch ( type )
		{
		case eHeartType.hide:
			imagePos.gameObject.SetActive(false);
			break;
		default:
			// Each visible heart gets a sprite for the current condition, so a condition change
			// recolors all hearts.
			imagePos.sprite = this.getHeartSprite(in_condition.m_condition, type);
			imagePos.gameObject.SetActive(true);
			// 増えた判定して再生
			if ( type == eHeartType.full &&
				 !object.ReferenceEquals(m_currentCondition, null ) &&
				 this.calcHeartType(in_index, m_currentCondition) != eHeartType.full )
			{
				// エフェクト再生
				var imageExplosion = imagePos.gameObject.GetComponent<HUDCtrlImageExplosion>();
				if ( imageExplosion != null )
				{
					// Each played effect pushes the next one back by 0.05 s.
					imageExplosion.play(in_effectDelay);
					//----------
					setReturn = in_effectDelay + 0.05f;
				}
			}
			break;
		}
		//----------
		return setReturn;
	}

	//==============================================================================
	void setHearts(condition in_condition)
	{
		int ii;
		float effect_delay = 0f;

		// Walks slots in order 0..9 so the effect delay grows from the first heart outward.
		for ( ii = 0 ; ii < HUDWndStatus.HEART_IMAGE_NUM_MAX ; ii++ )
		{
			effect_delay = this.setHeart(ii, in_condition, effect_delay );
		}
	}

	//--------------------

	//==============================================================================
	override protected void StartImpl()
	{
		base.StartImpl();
		// Resets the pulse state so the first alert frame starts a fresh cycle.
		m_heartAlertEffect = false;
		m_heartAlertEffectPassageTime = 0;
		//----------
		this.updateCondition();
	}

	//==============================================================================
	override protected void UpdateImpl()
	{
		base.UpdateImpl();
		if ( m_pauseCount == 0 )
		{
			this.updateCondition();
		}
	}

	//==============================================================================
	/*
	 * @brief		CONDITION情報更新 
	 * @param[in]	-
	 * @return		void
	 */
	//==============================================================================
	void updateCondition()
	{
		// A new snapshot is read every call; comparing it with the last drawn one avoids resetting
		// sprites each frame.
		condition current_condition = new condition();
		//----------
		if ( ! current_condition.isEqual(m_currentCondition) )
		{
			// The new snapshot replaces the old only after the hearts are drawn, so setHeart can
			// still compare against the previous one.
			this.updateItem(current_condition);
		}
		//----------
		updateAlertEffect( current_condition );
	}

	//==============================================================================
	/*
	 * @brief		HeartUI処理更新
	 * @param[in]	condition in_condition
	 * @return		void
	 */
	//==============================================================================
	void updateItem(condition in_condition)
	{
		setFace(in_condition);
		setHearts(in_condition);
		//--------------------
		m_currentCondition = in_condition;
	}

	// ハートが残り少なくなったとき心臓のドキドキ
	private bool				m_heartAlertEffect			= false;			// ドキドキフラグ
	/// <summary>
	/// Time since the current pulse cycle started; it is reset when the cycle ends.
	/// </summary>
	private float				m_heartAlertEffectPassageTime = 0.0f;			// 経過タイム
	/*
	 * @brief		HeartUI処理更新アラート状態
	 * @param[in]	condition in_condition
	 * @return		void
	 */
	private void updateAlertEffect( HUDWndStatus.condition in_condition )
	{
		// 心臓情報取得
		RectTransform heartRectTransform	= getHeartImageByIndex( 0 ).gameObject.GetComponent<RectTransform>();
		
		// ハートが残り少なくなったか
		if( in_condition.m_heartCurrentValue <= condition.HEART_VALUE_START_ALERT )
		{
			// 初回処理
			if( !m_heartAlertEffect )
			{
				// Entering the alert state restarts the cycle at zero.
				m_heartAlertEffectPassageTime = 0.0f;
				m_heartAlertEffect            = true;
			}
			
			// 拡大縮小
			const float zoomTime = 0.75f;				// 拡大縮小にかける時間(秒)
			const float addDelayMin = 1.0f;			// 追加の遅延時間(秒)
			const float addDelayMax	= 3.0f;				// 追加の遅延時間(秒)
			
			// 拡大率
			float zoom;
			// In the first 0.75 s the sine passes two peaks, giving two squeezes; zoom is 0 for
			// the rest of the cycle. Height shrinks to at most 60%.
			if( m_heartAlertEffectPassageTime < zoomTime )
			{
				zoom = Mathf.Abs( Mathf.Sin( Mathf.PI * ( m_heartAlertEffectPassageTime / ( zoomTime / 2.0f ) ) ));
			}
			else
			{
				zoom = 0.0f;
			}
			
			heartRectTransform.localScale = new Vector3( 1.0f , 1.0f - ( 0.4f * zoom ) , 1.0f );
			
			// 残り時間による追加の時間
			float percent = Mathf.Min( (float)in_condition.m_lifeValue / 2000.0f , 1.0f ); 
			// Cycle length runs from 1 s at no life to 3 s at 2000 life or more; e.g. life 1000
			// gives 2*0.5+1 = 2 s.
			float add = ( addDelayMax - addDelayMin ) * percent + addDelayMin;
			
			// ドキドキは適当な時間で繰り返しさせたいので
			// 抜けたらタイムを０秒にする
			if( ( m_heartAlertEffectPassageTime ) >= add )
			{
				// Ending the cycle resets the time instead of adding this frame's delta, so the
				// next pulse starts from zero.
				m_heartAlertEffectPassageTime = 0.0f;
			}
			else
			{
				m_heartAlertEffectPassageTime += Time.deltaTime;
			}
		}
		// 終了
		else
		{
			if( m_heartAlertEffect )
			{
				// 通常状態に戻す
				heartRectTransform.localScale = Vector3.one;
				// Leaving the alert state restores the heart's normal scale once, then the flag
				// stops further resets.
				m_heartAlertEffect            = false;
			}
		}
	}
}
