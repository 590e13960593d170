/*
 * Drives the shop, storage, crafting and food windows with keys and clicks on a loaded save,
 * checking both the screen text and the save data. LoadToField writes SAVE0 into the fresh save
 * folder before the start, then clicks through the title to slot 0, so each test begins with the
 * same bag and money. Bag and Money read the live save data, so assertions see what the windows
 * wrote back. Count dialogs play SE_ALERT when pushed past their range and apply the trade on
 * Return.
 */
using System.IO;
using Xunit;

/// <summary>
/// The shop, storage and crafting windows, opened with `window NAME` on the field of a save
/// that holds 3 turnips, 5 potatoes, 2 turnip seeds, 1 cake and 1200 G.
/// </summary>
public class ShopTests
{
    /// <summary>
    /// Bag rows give item ID and count: 3 of item 1, 5 of item 2, 2 of item 4 and 1 of item 3, with
    /// 1200 money.
    /// </summary>
    private const string SAVE0 = "{\"m_PlayerData\":{\"m_haveItem\":[{\"m_itemInfoId\":1,\"m_num\":3},{\"m_itemInfoId\":2,\"m_num\":5},"
        + "{\"m_itemInfoId\":4,\"m_num\":2},{\"m_itemInfoId\":3,\"m_num\":1}]},\"m_statusData\":{\"m_money\":1200}}";

    /// <summary>Title, Load game, slot 0: the field.</summary>
    public static GamePlayer LoadToField()
    {
        // The callback writes the save after the folder is made and before the game starts, so the
        // title finds it.
        GamePlayer player = TestGame.Start(dir => File.WriteAllText(Path.Combine(dir, "save0.json"), SAVE0));
        player.Execute("click LoadGame");
        player.Execute("click Load");
        player.Execute("click Slot0");
        return player;
    }

    public static PlayerData Bag()
    {
        return SaveDataManager.GetInstance().GetSaveData().m_PlayerData;
    }

    private static int Money()
    {
        return SaveDataManager.GetInstance().GetSaveData().m_statusData.m_money;
    }

    [Fact]
    public void SellingTwoPotatoesLowersTheBagAndRaisesTheMoneyShown()
    {
        GamePlayer player = LoadToField();
        string list = player.Execute("window shipList");
        Assert.Contains("text Money: 1,200 G", list);
        Assert.Contains("text Ship2: Potato x5 80 G", list);

        // DownArrow moves to the potato row; Return opens the count dialog at the 5 held.
        player.Execute("key DownArrow");
        Assert.Contains("text Num: 5", player.Execute("key Return"));
        // The count cannot rise above the number held, so UpArrow only plays the alert.
        Assert.Contains("SE_ALERT", player.Execute("key UpArrow"));
        player.Execute("key DownArrow");
        player.Execute("key DownArrow");
        // Three DownArrows take the count from 5 to 2, priced 2 × 80 = 160 G.
        Assert.Contains("text Price: 160 G", player.Execute("key DownArrow"));
        string sold = player.Execute("key Return");

        // Selling 2 leaves 5 - 2 = 3 potatoes and raises money from 1200 to 1360, and the list
        // shows both.
        Assert.Equal(3, Bag().GetHaveItem(2));
        Assert.Equal(1360, Money());
        Assert.Contains("text Money: 1,360 G", sold);
        Assert.Contains("text Ship2: Potato x3 80 G", sold);
        Assert.Contains("window shipList: cancel", player.Execute("key Escape"));
    }

    [Fact]
    public void ShipListRefusesAnItemNotHeldAndClosesItsMoneyWindow()
    {
        GamePlayer player = LoadToField();
        // With no turnips held, Return on the first row only plays the alert and opens no dialog.
        Bag().SetHaveItem(1, 0, false);
        player.Execute("window shipList");

        Assert.Equal("log [sound] SE_ALERT\n", player.Execute("key Return"));
        // Escape closes the list together with the money window it opened.
        player.Execute("key Escape");
        Assert.Null(UnityEngine.Object.FindObjectOfType<HUDWndMoney>());
    }

    [Theory]
    [InlineData("shipList", "Ship1")]
    [InlineData("storageList", "Item1")]
    public void CancelClosesTheCountDialogBackToTheList(string in_window, string in_row)
    {
        GamePlayer player = LoadToField();
        player.Execute("window " + in_window);
        player.Execute("key Return");

        // Escape removes the count text and returns focus to the row the dialog came from.
        Assert.Contains("gone text Num", player.Execute("key Escape"));
        Assert.Equal(in_row, TestGame.Focus());
    }

    [Fact]
    public void ConfirmShopSellsOneAtItsPrice()
    {
        GamePlayer player = LoadToField();
        HUDRsltWndDlgItemSelectShop result = null;
        // The callback keeps the result the dialog passes back.
        HUDManager.GetInstance().dlgItemConfirmShopActive("Sell this animal?", 3000, true, r => result = r as HUDRsltWndDlgItemSelectShop);
        HUDManager.GetInstance().dlgItemConfirmShopRighting();
        // After two frames the dialog shows the price with thousand separators.
        Assert.Contains("text Price: 3,000 G", player.Execute("frames 2"));

        player.Execute("key Return");
        // Deciding returns a count of 1 at the given price.
        Assert.Equal(1, result.m_num);
        Assert.Equal(3000, result.m_price);
    }

    [Fact]
    public void MovingAnItemIntoStorageAndBackKeepsItsTotal()
    {
        GamePlayer player = LoadToField();
        Assert.Contains("text Item1: Turnip bag 3 / stored 0", player.Execute("window storageList"));

        // The storage count starts at 1; Return moves one turnip from bag to storage, 3/0 becoming
        // 2/1.
        Assert.Contains("text Num: 1", player.Execute("key Return"));
        string stored = player.Execute("key Return");
        Assert.Contains("text Item1: Turnip bag 2 / stored 1", stored);

        player.Execute("key Return");
        player.Execute("key DownArrow");
        // Negative counts take items back out: from 1 the count goes to 0, then -1, and a further
        // step alerts because only 1 is stored.
        Assert.Contains("text Num: -1", player.Execute("key DownArrow"));
        Assert.Contains("SE_ALERT", player.Execute("key DownArrow"));
        player.Execute("key Return");

        // Taking 1 back gives bag 3 and storage 0, the same total of 3.
        Assert.Equal(3, Bag().GetHaveItem(1));
        Assert.Equal(0, Bag().GetStockItem(1));
        Assert.Contains("window storageList: cancel", player.Execute("key Escape"));
    }

    [Fact]
    public void TheRecipeListMakesAnItemFromItsMaterials()
    {
        GamePlayer player = LoadToField();
        Assert.Contains("text Recipe1: Potato cake 0 G", player.Execute("window recipeList"));

        string dialog = player.Execute("key Return");
        // Material rows show need over held: the cake needs 2 potatoes and 5 are held.
        Assert.Contains("text Material0: Potato 2/5", dialog);
        Assert.Equal("Material0", TestGame.Focus());
        player.Execute("key RightArrow");
        player.Execute("key Return");

        // Making one cake uses 2 potatoes, 5 to 3, and adds a cake, 1 to 2.
        Assert.Equal(3, Bag().GetHaveItem(2));
        Assert.Equal(2, Bag().GetHaveItem(3));
        Assert.Contains("window recipeList: decide", player.Execute("key Escape"));
    }

    [Fact]
    public void TradeItemRefusesMoreThanTheMaterialsMake()
    {
        GamePlayer player = LoadToField();
        player.Execute("window recipeList");
        player.Execute("key Return");
        player.Execute("key RightArrow");
        player.Execute("click CountUp");
        // Two clicks raise the count from 1 to 3, needing 3 × 2 = 6 potatoes against 5 held.
        Assert.Contains("text Count1: 3", player.Execute("click CountUp"));

        Assert.Equal(": Potato 6/5", GamePlayer.Screen()["text Material0"]);
        // Decide is refused: no potatoes are taken and the dialog stays open.
        player.Execute("click Decide");
        Assert.Equal(5, Bag().GetHaveItem(2));
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<HUDWndDlgTradeItem>());
    }

    [Fact]
    public void MaterialSelectSwapsTheItemARecipeTakes()
    {
        GamePlayer player = LoadToField();
        player.Execute("window recipeList");
        player.Execute("key Return");

        // Return on a material opens a list of items that can take its place, each showing need
        // over held.
        Assert.Contains("text Item1: Turnip 2/3", player.Execute("key Return"));
        player.Execute("key DownArrow");
        Assert.Contains("text Material0: Turnip 2/3", player.Execute("key Return"));
        player.Execute("key RightArrow");
        // With turnip chosen, one cake takes 2 of the 3 turnips and leaves the potatoes at 5.
        player.Execute("key Return");

        Assert.Equal(1, Bag().GetHaveItem(1));
        Assert.Equal(5, Bag().GetHaveItem(2));
    }

    [Fact]
    public void BuildingTakesMaterialsAndMoneyAndSetsItsFlag()
    {
        GamePlayer player = LoadToField();
        string dialog = player.Execute("window craftBuilding");
        Assert.Contains("text Title: Repair the building?", dialog);
        Assert.Contains("text Money: 1,200 G", dialog);

        player.Execute("key RightArrow");
        // The repair takes all 3 turnips and 500 G, 1200 to 700, sets flag 40 to 1 and closes the
        // money window.
        Assert.Contains("window craftBuilding: decide", player.Execute("key Return"));
        Assert.Equal(0, Bag().GetHaveItem(1));
        Assert.Equal(700, Money());
        Assert.Equal(1, SaveDataManager.GetInstance().GetSaveData().m_flagData.GetFlag(40));
        Assert.Null(UnityEngine.Object.FindObjectOfType<HUDWndMoney>());
    }

    [Fact]
    public void BuildingRefusesWithoutTheMaterials()
    {
        GamePlayer player = LoadToField();
        // With 2 turnips, one short of the 3 the repair takes, the dialog offers no Decide button
        // and Escape cancels without charging.
        Bag().SetHaveItem(1, 2, false);
        player.Execute("window craftBuilding");

        Assert.Null(GamePlayer.FindButton("Decide"));
        Assert.Contains("window craftBuilding: cancel", player.Execute("key Escape"));
        Assert.Equal(1200, Money());
    }

    [Fact]
    public void FoodSelectListReportsTheFoodChosen()
    {
        GamePlayer player = LoadToField();
        Assert.Contains("text Item3: Cake x1", player.Execute("window foodSelectList"));
        // Deciding reports the chosen item's ID, 3 for the cake.
        Assert.Contains("window foodSelectList: decide m_itemInfoId=3", player.Execute("key Return"));
    }

    [Fact]
    public void TheShippingBoxTakesTheItemsAndPaysNothingAtOnce()
    {
        GamePlayer player = LoadToField();
        // The extra argument opens the list as the shipping box, which lists turnips at 60 G each.
        Assert.Contains("text Ship5: Turnip x3 60 G", player.Execute("window shipList 0"));
        player.Execute("key Return");
        // The first Return opens the count at the 3 held and the second ships them; money stays
        // 1200 and no trader is set.
        player.Execute("key Return");

        Assert.Equal(0, Bag().GetHaveItem(1));
        Assert.Equal(1200, Money());
        Assert.Contains("window shipList: cancel m_traderId=none", player.Execute("key Escape"));
    }
}
