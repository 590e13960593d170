/*
 * Result objects that the menu dialogs hand back when they close. Each subclass of HUDRsltWnd adds
 * the fields a caller reads after the dialog finishes, and a static factory builds one with its
 * finish status already set. Most factories mark the result as decide, while the shop and storage
 * results start as cancel. The recipe and shop results are filled step by step as items are
 * crafted or traded, and repeat entries for the same id are folded into one record with a summed
 * count. HUDRsltWndShop.merge folds a second shop result into the first by adding counts and price
 * totals.
 */
using UnityEngine;

public class HUDRsltWndDlgSettingBirthDay : HUDRsltWnd
{
    public int m_day;

    /// <summary>
    /// Every factory in this file follows the same order: construct, call setStatus, then fill the
    /// payload fields. A caller that sees decide can therefore read the fields straight away.
    /// </summary>
    public static HUDRsltWndDlgSettingBirthDay createDecide(int in_day)
    {
        HUDRsltWndDlgSettingBirthDay ret = new HUDRsltWndDlgSettingBirthDay();
        ret.setStatus(eFinishStatus.decide);
        // The day is stored as given, with no range check at this point.
        ret.m_day = in_day;
        return ret;
    }
}

public class HUDRsltWndDlgSettingBirthSeason : HUDRsltWnd
{
    public HMtime.Season m_season;

    public static HUDRsltWndDlgSettingBirthSeason createDecide(HMtime.Season in_season)
    {
        HUDRsltWndDlgSettingBirthSeason ret = new HUDRsltWndDlgSettingBirthSeason();
        ret.setStatus(eFinishStatus.decide);
        ret.m_season = in_season;
        return ret;
    }
}

public class HUDRsltWndDlgSettingGender : HUDRsltWnd
{
    /// <summary>
    /// The gender value uses the settings dialog's own enum, so this result depends on
    /// HUDWndDlgSettingGender.
    /// </summary>
    public HUDWndDlgSettingGender.eGender m_gender;

    public static HUDRsltWndDlgSettingGender createDecide(HUDWndDlgSettingGender.eGender in_gender)
    {
        HUDRsltWndDlgSettingGender ret = new HUDRsltWndDlgSettingGender();
        ret.setStatus(eFinishStatus.decide);
        ret.m_gender = in_gender;
        return ret;
    }
}

public class HUDRsltWndDlgSettingName : HUDRsltWnd
{
    public string m_name;

    public static HUDRsltWndDlgSettingName createDecide(string in_name)
    {
        HUDRsltWndDlgSettingName ret = new HUDRsltWndDlgSettingName();
        ret.setStatus(eFinishStatus.decide);
        // The name is stored exactly as passed in, with no trimming or length check here, and a
        // null passes through unchanged.
        ret.m_name = in_name;
        return ret;
    }
}

public class HUDRsltWndDlgTradeItem : HUDRsltWnd
{
    /// <summary>
    /// Item info id the player receives from the trade, paired with m_count of that item.
    /// </summary>
    public int m_gottenItemInfoId;
    public int m_count;

    public static HUDRsltWndDlgTradeItem create(int in_itemInfoId, int in_count)
    {
        HUDRsltWndDlgTradeItem ret = new HUDRsltWndDlgTradeItem();
        ret.setStatus(eFinishStatus.decide);
        ret.m_gottenItemInfoId = in_itemInfoId;
        ret.m_count = in_count;
        return ret;
    }
}

public class HUDRsltWndDlgWinL : HUDRsltWnd
{
    /// <summary>
    /// The first member, decide, is also the value the field defaults to. Every factory below sets
    /// the finish status to decide, so callers tell the choices apart only by m_selected.
    /// </summary>
    public enum eSelected
    {
        decide,
        yes,
        no,
        item1,
        item2,
        item3,
    };
    public eSelected m_selected;

    public static HUDRsltWndDlgWinL createDecide()
    {
        HUDRsltWndDlgWinL ret = new HUDRsltWndDlgWinL();
        ret.setStatus(eFinishStatus.decide);
        ret.m_selected = eSelected.decide;
        return ret;
    }

    public static HUDRsltWndDlgWinL createYes()
    {
        HUDRsltWndDlgWinL ret = new HUDRsltWndDlgWinL();
        ret.setStatus(eFinishStatus.decide);
        ret.m_selected = eSelected.yes;
        return ret;
    }

    public static HUDRsltWndDlgWinL createNo()
    {
        HUDRsltWndDlgWinL ret = new HUDRsltWndDlgWinL();
        ret.setStatus(eFinishStatus.decide);
        ret.m_selected = eSelected.no;
        return ret;
    }

    public static HUDRsltWndDlgWinL createItem1()
    {
        HUDRsltWndDlgWinL ret = new HUDRsltWndDlgWinL();
        ret.setStatus(eFinishStatus.decide);
        ret.m_selected = eSelected.item1;
        return ret;
    }

    public static HUDRsltWndDlgWinL createItem2()
    {
        HUDRsltWndDlgWinL ret = new HUDRsltWndDlgWinL();
        ret.setStatus(eFinishStatus.decide);
        ret.m_selected = eSelected.item2;
        return ret;
    }

    public static HUDRsltWndDlgWinL createItem3()
    {
        HUDRsltWndDlgWinL ret = new HUDRsltWndDlgWinL();
        ret.setStatus(eFinishStatus.decide);
        ret.m_selected = eSelected.item3;
        return ret;
    }
}

public class HUDRsltWndFoodSelectList : HUDRsltWnd
{
    public int m_itemInfoId;

    public static HUDRsltWndFoodSelectList createSelect(int in_itemInfoId)
    {
        HUDRsltWndFoodSelectList ret = new HUDRsltWndFoodSelectList();
        ret.setStatus(eFinishStatus.decide);
        ret.m_itemInfoId = in_itemInfoId;
        return ret;
    }
}

public class HUDRsltWndMiniMap : HUDRsltWnd
{
    public int m_mapInfoId;
    public IVec2 m_pos;
    public BlgCharController.CharDirection m_dir;

    /// <summary>
    /// Map id, position and facing are handed back together, and none of them is checked here.
    /// </summary>
    public static HUDRsltWndMiniMap create(int in_mapInfoId, IVec2 in_pos, BlgCharController.CharDirection in_dir)
    {
        HUDRsltWndMiniMap ret = new HUDRsltWndMiniMap();
        ret.setStatus(eFinishStatus.decide);
        ret.m_mapInfoId = in_mapInfoId;
        ret.m_pos = in_pos;
        ret.m_dir = in_dir;
        return ret;
    }
}

public class HUDRsltWndRecipeList : HUDRsltWnd
{
    public HUDIdRecipeTradeItem.eRecipeTradeItemType m_recipeType;
    /// <summary>
    /// Holds one entry per distinct item info id, which addCraftedItem keeps true. create makes
    /// this list empty, so it is never null on a created result.
    /// </summary>
    public System.Collections.Generic.List<craftedItem> m_craftedItemArray;

    public class craftedItem
    {
        public int m_itemInfoId;
        public int m_countCrafted;

        public static craftedItem create(int in_itemInfoId, int in_count)
        {
            return new craftedItem()
            {
                m_itemInfoId = in_itemInfoId,
                m_countCrafted = in_count,
            };
        }
    }

    public static HUDRsltWndRecipeList create(HUDIdRecipeTradeItem.eRecipeTradeItemType in_recipeType)
    {
        HUDRsltWndRecipeList ret = new HUDRsltWndRecipeList();
        ret.setStatus(eFinishStatus.decide);
        ret.m_recipeType = in_recipeType;
        ret.m_craftedItemArray = new System.Collections.Generic.List<craftedItem>();
        return ret;
    }

    /// <summary>
    /// Searches the list in order by id. Crafting item 7 twice, with counts 2 and 3, leaves one
    /// entry for 7 with m_countCrafted 5. A new id appends a record at the end, so the list keeps
    /// first-crafted order.
    /// </summary>
    public void addCraftedItem(int in_itemInfoId, int in_count)
    {
        foreach(craftedItem data in m_craftedItemArray)
        {
            if(data.m_itemInfoId == in_itemInfoId)
            {
                data.m_countCrafted += in_count;
                return;
            }
        }
        m_craftedItemArray.Add(craftedItem.create(in_itemInfoId, in_count));
    }
}

public class HUDRsltWndSelectSeed : HUDRsltWnd
{
    public int m_itemId;

    public static HUDRsltWndSelectSeed createDecide(int in_itemId)
    {
        HUDRsltWndSelectSeed ret = new HUDRsltWndSelectSeed();
        ret.setStatus(eFinishStatus.decide);
        ret.m_itemId = in_itemId;
        return ret;
    }
}

public class HUDRsltWndShop : HUDRsltWnd
{
    public HUDIdProduct.eTraderId m_traderId;
    /// <summary>
    /// m_sell and m_buy each keep a separate item list and their own running price total.
    /// </summary>
    public allTrades m_sell;
    public allTrades m_buy;
    public allCrafted m_crafted;

    public class allTrades
    {
        public class trade
        {
            public int m_shopItemId;
            public int m_count;

            public static trade create(int in_shopItemId, int in_count)
            {
                return new trade()
                {
                    m_shopItemId = in_shopItemId,
                    m_count = in_count,
                };
            }
        }
        public int m_totalPrice;
        public System.Collections.Generic.List<trade> m_tradeList;

        public static allTrades create()
        {
            return new allTrades()
            {
                m_totalPrice = 0,
                m_tradeList = new System.Collections.Generic.List<trade>(),
            };
        }

        /// <summary>
        /// in_price is added once per call and is not multiplied by in_count, so it is the price of
        /// the whole batch. A call with a count of zero or less is ignored entirely, price
        /// included. Example: addTrade(5, 2, 100) then addTrade(5, 3, 150) leaves one trade for
        /// shop item 5 with count 5 and m_totalPrice 250.
        /// </summary>
        public void addTrade(int in_shopItemId, int in_count, int in_price)
        {
            if(0 < in_count)
            {
                m_totalPrice += in_price;
                foreach(trade data in m_tradeList)
                {
                    if(data.m_shopItemId == in_shopItemId)
                    {
                        data.m_count += in_count;
                        return;
                    }
                }
                m_tradeList.Add(trade.create(in_shopItemId, in_count));
            }
        }
    }
    public class allCrafted
    {
        public class crafted
        {
            public int m_itemInfoId;
            public int m_count;
            public int m_shopbuildingId;

            public static crafted create(int in_itemInfoId, int in_count, int in_shopbuildingId)
            {
                return new crafted()
                {
                    m_itemInfoId = in_itemInfoId,
                    m_count = in_count,
                    m_shopbuildingId = in_shopbuildingId,
                };
            }
        }
        public System.Collections.Generic.List<crafted> m_craftedList;

        public static allCrafted create()
        {
            return new allCrafted()
            {
                m_craftedList = new System.Collections.Generic.List<crafted>(),
            };
        }

        /// <summary>
        /// When in_itemInfoId is already listed, its count grows and the stored m_shopbuildingId is
        /// kept, so the building id passed in is dropped.
        /// </summary>
        public void addCrafted(int in_itemInfoId, int in_count, int in_shopbuildingId)
        {
            if(0 < in_count)
            {
                foreach(crafted data in m_craftedList)
                {
                    if(data.m_itemInfoId == in_itemInfoId)
                    {
                        data.m_count += in_count;
                        return;
                    }
                }
            }
            m_craftedList.Add(crafted.create(in_itemInfoId, in_count, in_shopbuildingId));
        }
    }

    public static HUDRsltWndShop create(HUDIdProduct.eTraderId in_traderId)
    {
        HUDRsltWndShop ret = new HUDRsltWndShop();
        // Starts as cancel rather than decide. Nothing in this class changes it, and merge leaves
        // the status as it is.
        ret.setStatus(eFinishStatus.cancel);
        ret.m_traderId = in_traderId;
        ret.m_sell = allTrades.create();
        ret.m_buy = allTrades.create();
        ret.m_crafted = allCrafted.create();
        return ret;
    }

    public void merge(HUDRsltWndShop in_src)
    {
        // A null source makes merge do nothing. The source's lists are read without checks, as
        // create always fills them.
        if(false == object.ReferenceEquals(in_src, null))
        {
            foreach(allTrades.trade data in in_src.m_sell.m_tradeList)
            {
                // Price 0 is passed here so that merging each entry adds counts only. The source
                // total is then added once after the loop, so totals of 250 and 80 merge to 330
                // whatever the entries overlap.
                m_sell.addTrade(data.m_shopItemId, data.m_count, 0);
            }
            m_sell.m_totalPrice += in_src.m_sell.m_totalPrice;

            foreach(allTrades.trade data in in_src.m_buy.m_tradeList)
            {
                m_buy.addTrade(data.m_shopItemId, data.m_count, 0);
            }
            m_buy.m_totalPrice += in_src.m_buy.m_totalPrice;

            foreach(allCrafted.crafted data in in_src.m_crafted.m_craftedList)
            {
                // Crafted entries carry no price, so they merge by count only. For an item id
                // already present, the receiving side's shop building id wins.
                m_crafted.addCrafted(data.m_itemInfoId, data.m_count, data.m_shopbuildingId);
            }
        }
    }
}

public class HUDRsltWndStorage : HUDRsltWnd
{
    public HUDIdItemInStorage.eStorageId m_storageId;

    public static HUDRsltWndStorage create(HUDIdItemInStorage.eStorageId in_storageId)
    {
        HUDRsltWndStorage ret = new HUDRsltWndStorage();
        // Like the shop result, this starts as cancel and carries only the storage id.
        ret.setStatus(eFinishStatus.cancel);
        ret.m_storageId = in_storageId;
        return ret;
    }
}

public class HUDRsltWndTitle : HUDRsltWnd
{
    /// <summary>
    /// The finish status is always decide, so m_selected is the only thing that tells new game from
    /// load game.
    /// </summary>
    public enum eSelected
    {
        newGame,
        loadGame,
    };
    public eSelected m_selected;

    public static HUDRsltWndTitle create(eSelected in_selected)
    {
        HUDRsltWndTitle ret = new HUDRsltWndTitle();
        ret.setStatus(eFinishStatus.decide);
        ret.m_selected = in_selected;
        return ret;
    }
}

/// <summary>
/// Base of every window result: how the window finished, set once by the factories above.
/// </summary>
public class HUDRsltWnd
{
    public enum eFinishStatus
    {
        decide,
        cancel,
        shutdown,
    };
    public eFinishStatus m_finishStatus;

    public void setStatus(eFinishStatus in_status)
    {
        m_finishStatus = in_status;
    }

    private static HUDRsltWnd create(eFinishStatus in_status)
    {
        HUDRsltWnd ret = new HUDRsltWnd();
        ret.setStatus(in_status);
        return ret;
    }

    public static HUDRsltWnd createDecide() { return create(eFinishStatus.decide); }
    public static HUDRsltWnd createCancel() { return create(eFinishStatus.cancel); }
    public static HUDRsltWnd createShutdown() { return create(eFinishStatus.shutdown); }
}
