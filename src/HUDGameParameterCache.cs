using System.Collections.Generic;

/// <summary>
/// What the HUD keeps between windows: the tab sets of the item menus, the item last chosen for
/// each use and the save slot in use.
/// </summary>
public class HUDGameParameterCache
{
    private static readonly HUDIdTab.eType[] s_bagTabs = new HUDIdTab.eType[]
    {
        HUDIdTab.eType.crop,
        HUDIdTab.eType.food,
        HUDIdTab.eType.material,
        HUDIdTab.eType.fish,
        HUDIdTab.eType.seed,
        HUDIdTab.eType.bait,
        HUDIdTab.eType.fertilizer,
        HUDIdTab.eType.tool,
        HUDIdTab.eType.building,
    };

    /// <summary>The slot the game was loaded from or last saved to; -1 = none.</summary>
    private int m_dataSlotUsed = -1;

    private Dictionary<HUDWndSelectSeed.eTargetType, int> m_itemInfoIdLastSelection = new Dictionary<HUDWndSelectSeed.eTargetType, int>();

    public HUDIdTab.eType[] getTabAryByMenuType(HUDManager.eHUD in_hud)
    {
        return s_bagTabs;
    }

    /// <summary>
    /// The item last chosen for in_targetType; 0 = none.
    /// </summary>
    public int getItemInfoIdLastSelection(HUDWndSelectSeed.eTargetType in_targetType)
    {
        int itemInfoId;
        return m_itemInfoIdLastSelection.TryGetValue(in_targetType, out itemInfoId) ? itemInfoId : 0;
    }

    public void setItemInfoIdLastSelection(HUDWndSelectSeed.eTargetType in_targetType, int in_itemInfoId)
    {
        m_itemInfoIdLastSelection[in_targetType] = in_itemInfoId;
    }

    // The tabs of each storage (HUDIdItemInStorage.eStorageId order).
    private static readonly HUDIdTab.eType[][] s_storageTabs = new HUDIdTab.eType[][]
    {
        new HUDIdTab.eType[] { HUDIdTab.eType.material, HUDIdTab.eType.tool, HUDIdTab.eType.building },
        new HUDIdTab.eType[] { HUDIdTab.eType.fertilizer },
        new HUDIdTab.eType[] { HUDIdTab.eType.crop, HUDIdTab.eType.food, HUDIdTab.eType.fish },
        new HUDIdTab.eType[] { HUDIdTab.eType.crop, HUDIdTab.eType.material },
    };

    /// <summary>
    /// The tabs of a storage (storageList, in_subId = storage id) or of a trader's shop rows
    /// (shipList, in_subId = trader id, in the rows' order).
    /// </summary>
    public HUDIdTab.eType[] getTabAryByMenuType(HUDManager.eHUD in_hud, int in_subId)
    {
        if (in_hud == HUDManager.eHUD.storageList)
        {
            return s_storageTabs[in_subId];
        }
        List<HUDIdTab.eType> tabs = new List<HUDIdTab.eType>();
        foreach (int shopInfoId in HUDIdSetShip.getShopInfoIds((HUDIdProduct.eTraderId)in_subId))
        {
            if (!tabs.Contains(HUDIdSetShip.getTab(shopInfoId)))
            {
                tabs.Add(HUDIdSetShip.getTab(shopInfoId));
            }
        }
        return tabs.ToArray();
    }

    public void setDataSlotUsed(int in_slot)
    {
        m_dataSlotUsed = in_slot;
    }
}
