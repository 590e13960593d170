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

    public void setDataSlotUsed(int in_slot)
    {
        m_dataSlotUsed = in_slot;
    }

    public int getDataSlotUsed()
    {
        return m_dataSlotUsed;
    }
}
