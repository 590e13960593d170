/*
 * Opens the item list on a single food tab and, once an entry is picked, closes with that item's
 * info id.
 */
using UnityEngine;

public class HUDWndFoodSelectList : HUDWndListBase 
{
	// ================================================================================ //

	public void setup()
	{
		// Tab配列取得
		setup(getTabArray(), 0);
	}

	public override void OnDecide(HUDId in_id)
	{
		// Entries on the food tab are assumed to be HUDIdItem, so the id is cast directly to read
		// the item info id.
		closeHUD(false, HUDRsltWndFoodSelectList.createSelect(((HUDIdItem)in_id).m_itemInfoId));
	}
	
	// ================================================================================ //
	
	private HUDIdTab.eType[] getTabArray()
	{
		return new HUDIdTab.eType[]{HUDIdTab.eType.food};
	}

}
