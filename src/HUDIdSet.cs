/*
 * Builds the entry list behind each scroll list. create() maps the list type to a subclass,
 * handing on the sub id or tab where that subclass needs it, then calls updateEntry once, so the
 * set comes back already filled. Each subclass's updateEntry clears m_entries and refills it from
 * the save data or the tables, so calling it again brings the list up to the current game state.
 * getEntries hands out the list itself, not a copy.
 */
using System.Collections.Generic;

/// <summary>
/// The entries of one scroll list, made by create() for the list's type, sub id and tab.
/// updateEntry() gathers them again from the game's data.
/// </summary>
public class HUDIdSet
{
    /// <summary>
    /// The field is never replaced, so a list taken from getEntries changes when updateEntry
    /// refills it.
    /// </summary>
    protected List<HUDId> m_entries = new List<HUDId>();

    public List<HUDId> getEntries()
    {
        return m_entries;
    }

    /// <summary>
    /// The base leaves the list empty; create falls back to it for any list type without its own
    /// case.
    /// </summary>
    public virtual void updateEntry()
    {
    }

    public static HUDIdSet create(HUDCtrlScrollList.eListType in_type, int in_subId, HUDIdTab.eType in_tab)
    {
        HUDIdSet set;
        // pictureBook and npc share one set; tips and tipsContent share HUDIdSetTips, where tips
        // passes 0 to get the list of tips rather than one tip's lines.
        switch (in_type)
        {
            case HUDCtrlScrollList.eListType.mainMenu:
                set = new HUDIdSetMainMenu();
                break;
            case HUDCtrlScrollList.eListType.itemInBag:
                set = new HUDIdSetItemInBag(in_tab);
                break;
            case HUDCtrlScrollList.eListType.livestock:
            case HUDCtrlScrollList.eListType.livestockBirdOnly:
            case HUDCtrlScrollList.eListType.livestockIgnoreBird:
                set = new HUDIdSetLivestock(in_type);
                break;
            case HUDCtrlScrollList.eListType.assetsSheet:
                set = new HUDIdSetAssetsSheet();
                break;
            case HUDCtrlScrollList.eListType.pictureBook:
            case HUDCtrlScrollList.eListType.npc:
                set = new HUDIdSetPictureBook();
                break;
            case HUDCtrlScrollList.eListType.quest:
                set = new HUDIdSetQuest();
                break;
            case HUDCtrlScrollList.eListType.shipItem:
                set = new HUDIdSetShip(in_subId, in_tab);
                break;
            case HUDCtrlScrollList.eListType.itemInStorage:
                set = new HUDIdSetItemInStorage(in_tab);
                break;
            case HUDCtrlScrollList.eListType.recipe:
                set = new HUDIdSetRecipe(in_subId);
                break;
            case HUDCtrlScrollList.eListType.tips:
                set = new HUDIdSetTips(0);
                break;
            case HUDCtrlScrollList.eListType.tipsContent:
                set = new HUDIdSetTips(in_subId);
                break;
            case HUDCtrlScrollList.eListType.mazeLevelPer5:
                set = new HUDIdSetMazeLevel();
                break;
            default:
                set = new HUDIdSet();
                break;
        }
        // Filled here so a caller never receives an empty, unfilled set.
        set.updateEntry();
        return set;
    }
}
