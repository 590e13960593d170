/*
 * Full-screen list of things to sell to a trader, built from the tabs that the parameter cache
 * assigns to the trader. Choosing an entry hides the list and opens a quantity dialog for items or
 * a confirm dialog for livestock, remembering the chosen entry in m_shipIdSelling. The dialog
 * calls OnSale, which on decide records the trade in m_result, pays the player, removes the sold
 * stock, then shows the list again. m_result accumulates all trades made while the window is open
 * and is handed back when the window closes.
 */
using UnityEngine;
using UnityEngine.UI;

//==============================================================================
// HUDWndShipList出荷・買取リストウインドウ
// フルスクリーン表示
//==============================================================================
public class HUDWndShipList : HUDWndListBase
{
	/// <summary>
	/// Created in setup for the trader; every confirmed sale is added to its m_sell, and it is
	/// returned as the close result even after a cancel.
	/// </summary>
	HUDRsltWndShop m_result;
	//----------
	private HUDIdShip m_shipIdSelling;

	//==============================================================================
	/*!
	 *	@brief		HUDWndShipListのセットアップ
	 *	@param[in]	HUDIdProduct.eTraderId in_traderId
	 *	@return		void
	 */
	//==============================================================================
	public void setup(HUDIdProduct.eTraderId in_traderId)
	{
		// The money display is switched on here and off in OnDestroyImpl, so it stays visible for
		// the whole life of the window.
		HUDManager.GetInstance().moneyActive(true);
		m_result = HUDRsltWndShop.create(in_traderId);
		this.setup(getTabArray(in_traderId), (int)in_traderId);
	}

	//==============================================================================
	/*!
	 *	@brief		終了直前処理
	 *	@param[in]	void
	 *	@return		void
	 */
	//==============================================================================
	override protected void OnDestroyImpl()
	{
		//----------
		HUDManager.GetInstance().moneyActive(false);
		//----------
		base.OnDestroyImpl();
	}

	//==============================================================================
	/*!
	 *	@brief		戻るキー入力時
	 *	@param[in]	-
	 *	@return		void
	 */
	//==============================================================================
	override public void OnCancelButton()
	{
		// Input is ignored until the window is stable.
		if ( ! this.isStabled() )
		{
			return;
		}
		//--------------------
		HUDManager.PlaySECancel();
		// Plays the cancel sound itself, so closeHUD is told not to play one.
		this.closeHUD(/*in_enableSE*/false, m_result);
	}

	//==============================================================================
	/*!
	 *	@brief		タッチ操作時
	 *	@param[in]	HUDId in_id
	 *	@return		void
	 */
	//==============================================================================
	override public void OnDecide(HUDId in_id)
	{
		if ( ! this.isStabled() )
		{
			return;
		}
		//----------
		var id_ship = (HUDIdShip)in_id;
		HUDManager hudmanager = HUDManager.GetInstance();
		int count = id_ship.getCount();
		// An entry with zero count cannot be sold and only plays the alert sound.
		if ( count > 0 )
		{
			//----------
			this.hide();
			int sellprice = id_ship.getAskPrice();
			switch ( id_ship.getIdType() )
			{
			case HUDId.eIdType.shipItem:
				//----------
				HUDManager.PlaySEOpen();
				// Kept so OnSale knows which entry the dialog was opened for.
				m_shipIdSelling = id_ship;
				//----------
				hudmanager.dlgItemSelectShopActive(count, /*min_num*/1, count, /*step_num*/1, sellprice, /*useConvertMoney*/true, /*showRightMoney*/true, this.OnSale);
				hudmanager.dlgItemInfoActive(((HUDIdShipItem)id_ship).getItemInfoId(), null);
				break;
			case HUDId.eIdType.shipItemAnimal:
				HUDManager.PlaySEOpen();
				m_shipIdSelling = id_ship;
				// Livestock is sold whole through a yes/no confirm dialog with its info panel
				// beside it.
				hudmanager.dlgItemConfirmShopActive(UITalkWindow.GetInstance().MessageFix(MessageData.GetLocal(eText_MessageDB.UI_SHOP_SAM_SELL)), sellprice, /*showRightMoney*/true, this.OnSale);
				hudmanager.dlgItemConfirmShopRighting();
				hudmanager.animalInfoActive((HUDIdCharaLivestock)HUDIdCharaLivestock.create(((HUDIdShipItemAnimal)id_ship).getAnimalManagerIndex()), null);
				break;
			}
		}
		else
		{
			HUDManager.PlaySEAlert();
		}
	}

	private void OnSale(HUDRsltWnd in_result)
	{
		bool enableSE = false;
		// The reference is checked directly rather than through any overloaded equality.
		if ( ! object.ReferenceEquals(m_shipIdSelling, null) )
		{
			if ( in_result.m_finishStatus == HUDRsltWnd.eFinishStatus.decide )
			{
				var decide = (HUDRsltWndDlgItemSelectShop)in_result;
				//----------
				m_result.m_sell.addTrade(g_db.ShopInfo[m_shipIdSelling.m_shopInfoId].item, decide.m_num, decide.m_price);
				// Money is added only when there is a real trader.
				if ( m_result.m_traderId != HUDIdProduct.eTraderId.none )
				{
					SaveDataManager.GetInstance().GetSaveData().m_statusData.AddMoney(decide.m_price);
				}
				//----------
				switch ( m_shipIdSelling.getIdType() )
				{
				case HUDId.eIdType.shipItem:
				{
					//----------
					int remainingCount = m_shipIdSelling.getCount() - decide.m_num;
					// Example: 5 held and 2 sold leaves 3, written back to the inventory.
					SaveDataManager.GetInstance().GetSaveData().m_PlayerData.SetHaveItem(((HUDIdShipItem)m_shipIdSelling).getItemInfoId(), remainingCount, /*play_sound*/true);
					enableSE = true;
					break;
				}
				case HUDId.eIdType.shipItemAnimal:
				{
					//----------
					var anm = AnimalManager.GetInstance();
					int animalManagerIndex = ((HUDIdShipItemAnimal)m_shipIdSelling).getAnimalManagerIndex();
					// The animal is looked up by manager index and removed by its uid.
					uint animalUid = anm.GetAnimalIdx(animalManagerIndex).m_uid;
					anm.RemoveAnimal(animalUid);
					enableSE = true;
					break;
				}
				}
				//----------
				HUDManager.GetInstance().moneySetDirty();
			}
			//----------
			switch ( m_shipIdSelling.getIdType() )
			{
			// Closes whichever info panel OnDecide opened, whether the dialog was decided or
			// cancelled.
			case HUDId.eIdType.shipItem:
				HUDManager.GetInstance().dlgItemInfoInactive();
				break;
			case HUDId.eIdType.shipItemAnimal:
				HUDManager.GetInstance().animalInfoInactive();
				break;
			}
			// Cleared so a later callback without a new selection does nothing.
			m_shipIdSelling = null;
		}
		//----------
		this.show();
		if ( enableSE )
		{
			// After a sale the list is rebuilt to reflect the changed stock; otherwise it is only
			// marked dirty.
			this.refreshList(/*in_enableSE*/true);
		}
		else
		{
			this.setDirty();
		}
	}

	//==============================================================================
	private HUDIdTab.eType[] getTabArray(HUDIdProduct.eTraderId in_traderId)
	{
		return HUDManager.GetInstance().getGameParameterCache().getTabAryByMenuType(HUDManager.eHUD.shipList, (int)in_traderId);
	}
}
