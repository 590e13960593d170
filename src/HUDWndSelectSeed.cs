/*
 * Shows one item at a time from a filtered list of held items (seeds, fertilizer, fish bait or
 * animal feed) and lets the player step through it and confirm one. setup picks the list builder
 * for the target type, builds m_targetItemIdArray by scanning the item-info table, then preselects
 * the item cached as the last selection for that type, or the first entry. OnLeftItem/OnRightItem
 * move m_currentIndex through setItemByIndex, which wraps around and marks the value dirty so
 * updateValueImpl redraws the item and its text color. Pressing Action equips the shown item into
 * save data and closes with a decide result. A field key, an active script or an input-occupy
 * change closes with a cancel result. The select-now display is hidden during setup and restored
 * on close, guarded by m_blockSelectNow.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//==============================================================================
// HUDWndSelectSeed種まき用の種、堆肥をまく用の堆肥、選択ウインドウ
// 通常の左下表示ウインドウ
//==============================================================================
public class HUDWndSelectSeed : HUDWndValueBase
{
	/// <summary>
	/// Added lazily to the value control's GameObject on the first dirty update and reset to null
	/// in StartImpl; it carries the HUDIdItemInBag for the shown item.
	/// </summary>
	private HUDCtrlIdContainer m_idContainer;
	//--------------------
	[SerializeField,Tooltip("選択出来ないアイテムの色")]
	Color m_emptyItemTextColor;
	[SerializeField,Tooltip("選択出来るアイテムの色")]
	Color m_selectableItemTextColor;
	[SerializeField,Tooltip("選択出来るかどうかで色をかえるテキスト一覧")]
	Text[] m_itemTextArray;
	[SerializeField,Tooltip("選択出来るかどうかでON/OFFきりかえるボタン一覧")]
	Button[] m_buttonArray;
	[SerializeField,Tooltip("何も候補がないっていうメッセージを表示するテキスト")]
	Text m_textNoEntries;

	//--------------------
	private int m_itemId;	//	現在表示中のアイテム
	/// <summary>
	/// Item-info ids (indices 0..875 of the item-info table) in table order, rebuilt by each setup
	/// call; m_currentIndex indexes into it, with -1 meaning no entry has been chosen yet.
	/// </summary>
	private int[] m_targetItemIdArray = null;
	//--------------------
	private int m_currentIndex = -1;

	/// <summary>
	/// Set to 3 by a left/right touch; while above zero receiveInputImpl swallows all buttons, so
	/// an Action press landing in the same frames as the touch cannot confirm the selection.
	/// </summary>
	private int m_ignoreInputAfterTouchLR = 0;
	private const int IGNORE_INPUT_AFTER_TOUCH_LR_FRAME_MAX = 3;
	//--------------------
	public enum eTargetType
	{
		sowing = 0,
		composting,
		feeding_fish,
		feeding_animal,
	}
	//--------------------
	private eTargetType m_targetType = eTargetType.sowing;

	/// <summary>
	/// Last selection cached for the current target type; it is cleared to 0 once that id is found
	/// in the list, so a later setup call can restore it only if the cache supplies it again.
	/// </summary>
	private int m_consumedItemInfoId;

	//--------------------
	private bool m_blockSelectNow = false;

	//==============================================================================
	/*!
	 *	@brief		HUDWndSelectSeedのセットアップ
	 *	@param[in]	HUDWndSelectSeed.eTargetType in_type
	 *	@return		void
	 */
	//==============================================================================
	public void setup(eTargetType in_type)
	{
		// Can run before the window has started; then it only stores the type and cached id, and
		// StartImpl calls it again to build the list and pick the item.
		m_targetType = in_type;
		m_consumedItemInfoId = HUDManager.GetInstance().getGameParameterCache().getItemInfoIdLastSelection(in_type);
		m_ignoreInputAfterTouchLR = 0;
		// Hides the select-now display only once however many times setup runs; execCloseHUD
		// restores it and clears the flag.
		if ( ! m_blockSelectNow )
		{
			HUDManager.GetInstance().selectNowShow(false);
			m_blockSelectNow = true;
		}
		//----------
		if ( isStarted() )
		{
			switch ( in_type )
			{
			case eTargetType.sowing:
				this.setupSowingItemList();
				break;
			case eTargetType.composting:
				this.setupCompostingItemList();
				break;
			case eTargetType.feeding_fish:
				this.setupFeedingItemList(/*in_useFishing*/true);
				break;
			case eTargetType.feeding_animal:
				this.setupFeedingItemList(/*in_useFishing*/false);
				break;
			default:
				// unreachable
				break;
			}
			//----------
			if ( m_textNoEntries != null )
			{
				m_textNoEntries.gameObject.SetActive(false);
			}
			//----------
			bool selectable = (m_targetItemIdArray != null && m_targetItemIdArray.Length > 0) && m_consumedItemInfoId != 0;
			this.setButtonSelectable(selectable);
			// Example: cached id 42 and list {10, 42, 77}: id 42 is shown first, then found at
			// index 2, so m_currentIndex becomes 2. If 42 is not in the list it stays shown with
			// m_currentIndex -1, and the next left/right step starts from index 0.
			if ( m_consumedItemInfoId != 0 )
			{
				//--------------------
				// 前回中身を置換したアイテムを選択する
				this.setItemId(m_consumedItemInfoId);
				m_currentIndex = -1;
				for ( int ii = 0 ; ii < m_targetItemIdArray.Length ; ii++ )
				{
					if ( m_targetItemIdArray[ii] == m_consumedItemInfoId )
					{
						m_consumedItemInfoId = 0;
						m_currentIndex = ii;
						this.setItemByIndex(ii);
						break;
					}
				}
			}
			else if ( m_targetItemIdArray.Length > 0 )
			{
				//--------------------
				// ソート済みの先頭アイテムを選択する
				this.setItemByIndex(0);
			}
			else if ( ! this.setMessageNoEntries(in_type) )
			{
				//--------------------
				// 選択処理を行わないので、現在表示されているアイテムで観賞する
				this.setItemByIndex(0);
			}
		}
	}

	//==============================================================================
	//	override
	//==============================================================================

	//==============================================================================
	/*!
	 *	@brief		開始処理
	 *	@param[in]	-
	 *	@return		void
	 */
	//==============================================================================
	override protected void StartImpl()
	{
		// Clears the shown id and the id container so the first setup after start redraws from
		// scratch.
		m_itemId = 0;
		m_idContainer = null;
		base.StartImpl();

		//----------
		this.setup(m_targetType);
	}

	//==============================================================================
	/*!
	 *	@brief		処理更新
	 *	@param[in]	-
	 *	@return		void
	 */
	//==============================================================================
	override protected void UpdateImpl()
	{
		// The close request is skipped while already closing so execCloseHUD is not issued twice.
		if ( ! this.isClosing() )
		{
			bool needClose = false;
			//--------------------
			if ( HUDManager.isScriptActive() )
			{
				needClose = true;
			}
			else
			{
				HUDManager hudmanager = HUDManager.GetInstance();
				// Closes with a cancel when input is occupied and the focus check returns true for
				// this window.
				if ( hudmanager.isOccupyInput() && hudmanager.inputFocusHasOccupyTarget(this) )
				{
					needClose = true;
				}
			}
			if ( needClose )
			{
				this.execCloseHUD(HUDRsltWnd.createCancel());
			}
		}
		//--------------------
		base.UpdateImpl();
	}

	//==============================================================================
	/*!
	 *	@brief		値更新
	 *	@param[in]	-
	 *	@return		void
	 */
	//==============================================================================
	override protected void updateValueImpl(HUDCtrlValue in_value, bool in_valueIsDirty)
	{
		// Redraw only happens after setItemId changed the id and called setValueDirty.
		if ( ! in_valueIsDirty )
		{
			return;
		}
		if ( m_idContainer == null )
		{
			m_idContainer = in_value.gameObject.AddComponent<HUDCtrlIdContainer>();
		}
		
		// The id is wrapped even when it is 0; the text color below then uses the non-selectable
		// color.
		HUDIdItemInBag itemId = HUDIdItemInBag.create(m_itemId);
		//----------
		this.changeFontColor(isEquipableItemId(m_itemId));

		m_idContainer.setHUDId(itemId);
		in_value.updateItem(/*in_enableSE*/true);
	}

	/// <summary>
	/// Returns true only for a non-zero id that is 500 or held in at least one unit; id 500 skips
	/// the inventory check.
	/// </summary>
	public static bool isEquipableItemId( int in_itemId )
	{
		if(in_itemId != 0)
		{
			if( in_itemId == 500 )
			{
				return true;
			}
			else
			{
				PlayerData plyData = SaveDataManager.GetInstance().GetSaveData().m_PlayerData;
				if(plyData.GetHaveItem(in_itemId) > 0 )
				{
					return true;
				}
			}
		}
		return false;
	}

	//==============================================================================
	/*!
	 *	@brief		種まき用アイテムリスト作成
	 *	@param[in]	-
	 *	@return		void
	 */
	//==============================================================================
	void setupSowingItemList()
	{
		var db_iteminfo = g_db.ItemInfo;
		PlayerData pc = SaveDataManager.GetInstance().GetSaveData().m_PlayerData;
		List<int> item_id_list = new List<int>();
		// Scans item ids 0..875 and keeps held items classified as vegetable or fruit seeds, so
		// the list order is item-id order.
		for ( int ii = 0 ; ii < 876 ; ii++ )
		{
			switch ( db_iteminfo[ii].classification_type )
			{
			case (sbyte)DataDefineEnumItemClassification.seed_vegetable:
			case (sbyte)DataDefineEnumItemClassification.seed_fruit:
				if ( pc.GetHaveItem(ii) > 0 )
				{
					item_id_list.Add(ii);
				}
				break;
			}
		}
		//----------
		m_targetItemIdArray = item_id_list.ToArray();
	}

	//==============================================================================
	/*!
	 *	@brief		堆肥用アイテムリスト作成
	 *	@param[in]	-
	 *	@return		void
	 */
	//==============================================================================
	void setupCompostingItemList()
	{
		var db_iteminfo = g_db.ItemInfo;
		PlayerData pc = SaveDataManager.GetInstance().GetSaveData().m_PlayerData;
		List<int> item_id_list = new List<int>();
		// Same scan as the sowing list, keeping only held fertilizer items.
		for ( int ii = 0 ; ii < 876 ; ii++ )
		{
			DBaccessor.ITEMINFO item_info = db_iteminfo[ii];
			switch ( item_info.classification_type )
			{
			case (sbyte)DataDefineEnumItemClassification.fertillizer:
				if ( pc.GetHaveItem(ii) > 0 )
				{
					item_id_list.Add(ii);
				}
				break;
			}
		}
		//----------
		m_targetItemIdArray = item_id_list.ToArray();
	}

	//==============================================================================
	/*!
	 *	@brief		釣り餌かどうかを取得
	 *	@param[in]	int in_itemId
	 *	@return		bool
	 */
	//==============================================================================
	public static bool isBaitForFishing( int in_itemId )
	{
		// Looks up the item's result field as an index into the bait table; a positive
		// fish_caught_rate marks it as fishing bait.
		DBaccessor.ITEMINFO item_info = g_db.ItemInfo[in_itemId];
		DBSerializerItemBaitItem.BAITITEM data = g_db.BaitItem[item_info.result];
		if ( data.fish_caught_rate > 0 )
		{
			return true;
		}
		return false;
	}

	//==============================================================================
	/*!
	 *	@brief		餌やり用アイテムリスト作成
	 *	@param[in]	-
	 *	@return		void
	 */
	//==============================================================================
	void setupFeedingItemList(bool in_useFishing)
	{
		var db_iteminfo = g_db.ItemInfo;
		PlayerData pc = SaveDataManager.GetInstance().GetSaveData().m_PlayerData;
		List<int> item_id_list = new List<int>();
		for ( int ii = 0 ; ii < 876 ; ii++ )
		{
			switch ( db_iteminfo[ii].classification_type )
			{
			case (sbyte)DataDefineEnumItemClassification.feed_aqua:
			case (sbyte)DataDefineEnumItemClassification.feed_livestock:
				// Feed items are kept when held, except id 500 which is kept even when none is
				// held.
				if ( ii == 500 || pc.GetHaveItem(ii) > 0 )
				{
					// Both feed classifications are split by the bait table, not by
					// classification: fish feeding lists baits with a catch rate, animal feeding
					// lists the rest.
					if ( HUDWndSelectSeed.isBaitForFishing(ii) )
					{
						if ( in_useFishing )
						{
							item_id_list.Add(ii);
						}
					}
					else
					{
						if ( ! in_useFishing )
						{
							item_id_list.Add(ii);
						}
					}
				}
				break;
			}
		}
		//----------
		m_targetItemIdArray = item_id_list.ToArray();
	}

	//==============================================================================
	/*!
	 *	@brief		文字色変更
	 *	@param[in]	bool in_selectable
	 *	@return		void
	 */
	//==============================================================================
	private void changeFontColor(bool in_selectable)
	{
		// Applies one color to every assigned text; null entries in the array are skipped.
		Color color = in_selectable ? m_selectableItemTextColor : m_emptyItemTextColor;
		for ( int ii = 0 ; ii < m_itemTextArray.Length ; ii++ )
		{
			if ( m_itemTextArray[ii] != null )
			{
				m_itemTextArray[ii].color = color;
			}
		}
	}

	//==============================================================================
	/*!
	 *	@brief		ボタン選択可能状態変更
	 *	@param[in]	bool in_selectable
	 *	@return		void
	 */
	//==============================================================================
	private void setButtonSelectable(bool in_selectable)
	{
		if ( m_buttonArray != null )
		{
			for ( int ii = 0 ; ii < m_buttonArray.Length ; ii++ )
			{
				if ( m_buttonArray[ii] != null )
				{
					// Toggles the Button component only, leaving its GameObject active.
					m_buttonArray[ii].enabled = in_selectable;
				}
			}
		}
	}

	//==============================================================================
	/*!
	 *	@brief		アイテム変更
	 *	@param[in]	int in_itemId
	 *	@return		void
	 */
	//==============================================================================
	private void setItemId(int in_itemId)
	{
		// Marks the value dirty only on a real change, so setting the same id twice does not
		// replay the item update and its sound.
		if ( m_itemId != in_itemId )
		{
			m_itemId = in_itemId;
			this.setValueDirty();
		}
	}

	//==============================================================================
	/*!
	 *	@brief		アイテム装備
	 *	@param[in]	int in_itemInfoId
	 *	@return		void
	 */
	//==============================================================================
	private bool equipItem(int in_itemInfoId)
	{
		// Writes the id to the shared select slot and to the slot for the current target type, and
		// records it as the last selection so the next setup can preselect it. Returns false only
		// for a type with no slot.
		EquipData save_equip = SaveDataManager.GetInstance().GetSaveData().m_equipData;
		save_equip.m_Select = in_itemInfoId;
		HUDWndSelectSeed.setLastEquipmentItemInfoId(in_itemInfoId);
		switch ( m_targetType )
		{
		case eTargetType.sowing:
			save_equip.m_seed = in_itemInfoId;
			return true;
		case eTargetType.composting:
			save_equip.m_compost = in_itemInfoId;
			return true;
		case eTargetType.feeding_fish:
		case eTargetType.feeding_animal:
			save_equip.m_feed = in_itemInfoId;
			return true;
		default:
			//----------
			return false;
		}
	}

	//==============================================================================
	/*!
	 *	@brief		アイテムセット
	 *	@param[in]	int in_index
	 *	@return		true:アイテムが変わった/false:それ以外
	 */
	//==============================================================================
	private bool setItemByIndex(int in_index)
	{
		// Returns true when m_currentIndex ended up different from before; an empty or null list
		// leaves every field unchanged and returns false.
		int change_check_tmp = m_currentIndex;
		//----------
		if(m_targetItemIdArray != null && m_targetItemIdArray.Length > 0)
		{
			int array_length = m_targetItemIdArray.Length;
			//--------------------
			int current = in_index;
			// With no index chosen yet the requested index is ignored and 0 is used; buttons are
			// enabled only if stepping could reach another item.
			if ( m_currentIndex == -1 )
			{
				current = 0;
				this.setButtonSelectable((array_length > 1));
			}
			else
			{
				// Wraps into range, e.g. with 4 entries index -1 becomes 3 and index 4 becomes 0.
				while ( current < 0 )
				{
					current += array_length;
				}
				while ( current >= array_length )
				{
					current -= array_length;
				}
			}
			//----------
			int itemid = m_targetItemIdArray[current];
			this.setItemId(itemid);
			m_currentIndex = current;
		}
		//----------
		return ( ! (change_check_tmp == m_currentIndex));
	}

	//==============================================================================
	override protected bool enableReceiveInputImpl()
	{
		return true;
	}

	//==============================================================================
	private void execCloseHUD(HUDRsltWnd in_result)
	{
		// Restores the select-now display before closing, pairing with the hide in setup.
		if ( m_blockSelectNow )
		{
			HUDManager.GetInstance().selectNowShow(true);
			m_blockSelectNow = false;
		}
		// Only fish feeding releases the input occupation here.
		if ( m_targetType == eTargetType.feeding_fish )
		{
			HUDManager.GetInstance().inputFocusSetOccupy(this, false);
		}
		this.closeHUD(false, in_result);
	}

	//==============================================================================
	private void quitByKey()
	{
		// A non-equipable shown item, such as 0 or an item no longer held, closes with a cancel
		// instead of equipping.
		if ( HUDWndSelectSeed.isEquipableItemId(m_itemId) )
		{
			this.equipItem(m_itemId);
			this.execCloseHUD(HUDRsltWndSelectSeed.createDecide(m_itemId));
		}
		else
		{
			this.execCloseHUD(HUDRsltWnd.createCancel());
		}
	}

	//==============================================================================
	override protected bool receiveInputImpl(HUDInputSwitcher.UseResponse response, HUDInputSwitcher.InputState in_state)
	{
		// During the post-touch guard a frame counts down only when Action is neither pressed nor
		// released, so a held or just-released Action extends the guard.
		if ( m_ignoreInputAfterTouchLR > 0 )
		{
			if ( in_state.getButtonState(InputController.ButtonType.Action).m_pressed || in_state.getButtonState(InputController.ButtonType.Action).m_released )
			{
				// 操作授受はしない
			}
			else
			{
				m_ignoreInputAfterTouchLR--;
			}
			response.useButtonAll();
			return true;
		}
		//----------
		if ( in_state.getButtonState(InputController.ButtonType.Action).m_trigger )
		{
			this.quitByKey();
		}
		//----------
		else if ( in_state.isUseFieldKey() )
		{
			this.execCloseHUD(HUDRsltWnd.createCancel());
			HUDManager.PlaySECancel();
		}
		//----------
		response.useButtonAll();
		// Every button is consumed on every call, so no input reaches anything behind this window.
		return true;
	}

	//==============================================================================
	public void OnLeftItem()
	{
		// Starts the input guard before stepping back one entry; from index -1 the step lands on
		// index 0.
		m_ignoreInputAfterTouchLR = IGNORE_INPUT_AFTER_TOUCH_LR_FRAME_MAX;
		if ( setItemByIndex(m_currentIndex - 1) )
		{
		}
	}

	//==============================================================================
	public void OnRightItem()
	{
		m_ignoreInputAfterTouchLR = IGNORE_INPUT_AFTER_TOUCH_LR_FRAME_MAX;
		if ( setItemByIndex(m_currentIndex + 1) )
		{
		}
	}

	//==============================================================================
	/*!
	 *	@brief		候補なしの表示
	 *	@return		true:表示した/false:対象種別が無効
	 */
	//==============================================================================
	private bool setMessageNoEntries(eTargetType in_targetType)
	{
		// Returns false when the text is not assigned or the type has no message, so setup then
		// falls back to setItemByIndex(0).
		if ( m_textNoEntries != null )
		{
			string message = string.Empty;
			switch ( in_targetType )
			{
			case eTargetType.sowing:
				message = eText_MessageDB.UI_LIST_DONOTHAVE_SEED;
				break;
			case eTargetType.composting:
				message = eText_MessageDB.UI_LIST_DONOTHAVE_FERTILIZER;
				break;
			// Fish feeding has no empty-list message, so the message stays hidden and false is
			// returned.
			case eTargetType.feeding_fish:
				break;
			case eTargetType.feeding_animal:
				message = eText_MessageDB.UI_LIST_DONOTHAVE_ANIMALBAIT;
				break;
			default:
				//nothing to do.
				break;
			}
			if ( message != string.Empty )
			{
				m_textNoEntries.gameObject.SetActive(true);
				m_textNoEntries.text = HUDManager.replaceCRToSpace(UITalkWindow.GetInstance().MessageFix(MessageData.GetLocal(message)));
				if ( m_itemTextArray != null )
				{
					for ( int ii = 0 ; ii < m_itemTextArray.Length ; ii++ )
					{
						if ( m_itemTextArray[ii] != null )
						{
							// The item texts are hidden so only the no-entries message shows.
							m_itemTextArray[ii].gameObject.SetActive(false);
						}
					}
				}
				return true;
			}
			else
			{
				m_textNoEntries.gameObject.SetActive(false);
			}
		}
		return false;
	}

	public static void setLastEquipmentItemInfoId(int in_itemInfoId)
	{
		// Maps the item's classification to a target type for the last-selection cache; id 0 and
		// other classifications are not recorded, and feed_aqua items go to fish feeding whatever
		// the bait table says.
		if ( in_itemInfoId != 0 )
		{
			HUDGameParameterCache gp = HUDManager.GetInstance().getGameParameterCache();
			var db_iteminfo = g_db.ItemInfo;
			switch ( db_iteminfo[in_itemInfoId].classification_type )
			{
			case (sbyte)DataDefineEnumItemClassification.seed_vegetable:
			case (sbyte)DataDefineEnumItemClassification.seed_fruit:
				//----------
				gp.setItemInfoIdLastSelection( HUDWndSelectSeed.eTargetType.sowing, in_itemInfoId );
				//----------
				break;
			case (sbyte)DataDefineEnumItemClassification.fertillizer:
				//----------
				gp.setItemInfoIdLastSelection(HUDWndSelectSeed.eTargetType.composting, in_itemInfoId);
				//----------
				break;
			case (sbyte)DataDefineEnumItemClassification.feed_livestock:
				//----------
				gp.setItemInfoIdLastSelection(HUDWndSelectSeed.eTargetType.feeding_animal, in_itemInfoId);
				//----------
				break;
			case (sbyte)DataDefineEnumItemClassification.feed_aqua:
				//----------
				gp.setItemInfoIdLastSelection(HUDWndSelectSeed.eTargetType.feeding_fish, in_itemInfoId);
				//----------
				break;
			}
		}
	}
}
