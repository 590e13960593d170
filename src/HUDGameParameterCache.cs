/// <summary>
/// What the HUD keeps between windows: the tab sets of the item menus and the save slot in use.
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

    public HUDIdTab.eType[] getTabAryByMenuType(HUDManager.eHUD in_hud)
    {
        return s_bagTabs;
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
