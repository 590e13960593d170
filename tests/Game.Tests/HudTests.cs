/*
 * Drives the field HUD, the main menu and the windows the menu opens, using saves written into a
 * fresh game's save directory before start. Tests go through the helper chain startWithSave,
 * loadToField and openMainMenu, each step building on the last. They then send keys, clicks and
 * frame steps, and assert on the returned screen lines, on the focus from TestGame.Focus and on
 * the live save data. SAVE0 and SAVE_FLAGS are the base saves; tests splice extra JSON into them
 * for animals, a third item or a map id. fastTravel wraps the minimap path used by the travel
 * tests.
 */
using System.Collections.Generic;
using System.IO;
using DBaccessor;
using Xunit;

/// <summary>
/// The field HUD, the main menu and the windows it opens, driven from a save in slot 0 that
/// holds turnips (crop, not edible), potatoes (crop with a food entry, which the field refuses to use) and 1200 G.
/// </summary>
public class HudTests
{
    /// <summary>
    /// The save holds item 1 x3, item 2 x5, 1200 money and 3000 of 6000 life. Tests patch this
    /// string by position or by Replace, so its closing "}}" and the "m_num":5} text matter.
    /// SAVE_FLAGS trims both closing braces, closes the status object again, and appends a flag
    /// array of 32 zeros followed by 1,1, which sets entries 32 and 33.
    /// </summary>
    private const string SAVE0 = "{\"m_PlayerData\":{\"m_haveItem\":[{\"m_itemInfoId\":1,\"m_num\":3},{\"m_itemInfoId\":2,\"m_num\":5}]},"
        + "\"m_statusData\":{\"m_money\":1200,\"m_life\":3000,\"m_maxlife\":6000}}";

    /// <summary>SAVE0 with flags 32 (mini map, fast travel) and 33 (credits) set.</summary>
    private static readonly string SAVE_FLAGS = SAVE0.TrimEnd('}') + "},\"m_flagData\":{\"m_flag\":[" + string.Join(",", new int[32]) + ",1,1]}}";

    private static GamePlayer startWithSave(string in_save = SAVE0)
    {
        // The callback writes the given JSON as save0.json in the game's save directory before
        // start, so slot 0 holds it.
        return TestGame.Start(dir => File.WriteAllText(Path.Combine(dir, "save0.json"), in_save));
    }

    /// <summary>Title, Load game, slot 0: the field HUD.</summary>
    private static GamePlayer loadToField(string in_save = SAVE0)
    {
        GamePlayer player = startWithSave(in_save);
        player.Execute("click LoadGame");
        player.Execute("click Load");
        player.Execute("click Slot0");
        return player;
    }

    /// <summary>The field HUD, then the shortcut panel's menu button: the main menu.</summary>
    private static GamePlayer openMainMenu(string in_save = SAVE0)
    {
        GamePlayer player = loadToField(in_save);
        // The first Return moves focus to the shortcut panel's menu button, and the second presses
        // it.
        player.Execute("key Return");
        player.Execute("key Return");
        return player;
    }

    private static PlayerData bag()
    {
        return SaveDataManager.GetInstance().GetSaveData().m_PlayerData;
    }

    [Fact]
    public void LoadingSlot0ShowsTheFieldHud()
    {
        GamePlayer player = startWithSave();
        string loadSave = player.Execute("click LoadGame");
        // Before any game is loaded, the screen shows the Save button disabled.
        Assert.Contains("button Save (disabled)", loadSave);

        player.Execute("click Load");
        string field = player.Execute("click Slot0");

        Assert.Contains("log Map 8", field);
        Assert.Contains("button ShowHide", field);
        Assert.Equal("ShowHide", TestGame.Focus());
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<HUDWndStatus>());
        Assert.Equal(1200, SaveDataManager.GetInstance().GetSaveData().m_statusData.m_money);
        Assert.Equal(5, bag().GetHaveItem(2));
    }

    [Theory]
    [InlineData(3000, "Heart2: heart_half_verygood")]
    [InlineData(6000, "Heart3: heart_full_verygood")]
    public void TheStatusShowsTheLifeAsHeartImages(int in_life, string in_heart)
    {
        // Only the status is given: 3000 of 6000 shows the second heart half full, and 6000 fills
        // the third.
        GamePlayer player = startWithSave("{\"m_statusData\":{\"m_life\":" + in_life + ",\"m_maxlife\":6000}}");
        player.Execute("click LoadGame");
        player.Execute("click Load");
        Assert.Contains("image " + in_heart, player.Execute("click Slot0"));
    }

    [Fact]
    public void LivestockListShowsTheKeptAnimalsAndTheirInfo()
    {
        // Dropping only the final brace puts m_animals at the top level, next to the player and
        // status data.
        GamePlayer player = openMainMenu(SAVE0.Substring(0, SAVE0.Length - 1) + ",\"m_animals\":[{\"m_uid\":5,\"m_name\":\"Daisy\",\"m_isBird\":false}]}");

        Assert.Contains("text Animal0: Daisy", player.Execute("click animal"));
        Assert.Contains("text AnimalInfo: Daisy", player.Execute("key Return"));
        Assert.Contains("gone text AnimalInfo", player.Execute("key Escape"));
        Assert.Equal("Animal0", TestGame.Focus());
    }

    [Fact]
    public void LoadingAnEmptySlotOnlyAlerts()
    {
        GamePlayer player = startWithSave();
        player.Execute("click LoadGame");
        player.Execute("click Load");

        // Equal is used rather than Contains, because an empty slot yields the alert sound and
        // nothing else, so no map loads.
        Assert.Equal("log [sound] SE_ALERT\n", player.Execute("click Slot2"));
    }

    [Fact]
    public void MenuButtonOpensTheMainMenuAndCancelClosesBack()
    {
        GamePlayer player = loadToField();
        Assert.Contains("focus MainMenu", player.Execute("key Return"));

        string menu = player.Execute("key Return");
        Assert.Contains("text bag: Bag", menu);
        Assert.Contains("text toTitle: Back to title", menu);
        Assert.Equal("bag", TestGame.Focus());

        string back = player.Execute("key Escape");
        Assert.Contains("gone button bag", back);
        Assert.Equal("ShowHide", TestGame.Focus());
    }

    [Fact]
    public void TheBagListsItsItemsAndShowsTheChosenItemsInfo()
    {
        GamePlayer player = openMainMenu();
        string bagList = player.Execute("key Return");
        Assert.Contains("text Item1: Turnip x3", bagList);
        Assert.Contains("text Item2: Potato x5", bagList);

        player.Execute("key DownArrow");
        Assert.Contains("text ItemInfo: Potato x5", player.Execute("key I"));

        // Closing the info returns focus to the same entry. E then switches to a pocket with
        // nothing in it, and Escape closes the bag back to the menu's bag entry.
        Assert.Contains("gone text ItemInfo", player.Execute("key Escape"));
        Assert.Equal("Item2", TestGame.Focus());
        Assert.Contains("text Empty: Nothing in this pocket.", player.Execute("key E"));
        player.Execute("key Escape");
        Assert.Equal("bag", TestGame.Focus());
    }

    [Fact]
    public void EatingFromTheBagUsesTheItemAndRecoversLife()
    {
        // Replace inserts a third entry, item 3 x2, right after item 2, so the save holds an
        // edible item.
        GamePlayer player = openMainMenu(SAVE0.Replace("\"m_num\":5}", "\"m_num\":5},{\"m_itemInfoId\":3,\"m_num\":2}"));
        player.Execute("key Return");
        // E switches to the pocket that holds item 3, and Return opens its dialog.
        player.Execute("key E");
        player.Execute("key Return");

        string notice = player.Execute("click Use");
        Assert.Contains("text Notice: You ate the Cake.", notice);
        Assert.Contains("log [sound] SE_USE", notice);
        // Using one leaves 1 of 2, and life goes from 3000 to 6000.
        Assert.Equal(1, bag().GetHaveItem(3));
        Assert.Equal(6000, SaveDataManager.GetInstance().GetSaveData().m_statusData.m_life);

        Assert.Contains("text Item3: Cake x1", player.Execute("click OK"));
    }

    [Fact]
    public void ACropTheFieldRefusesToUseIsNotEatenFromTheDialog()
    {
        GamePlayer player = openMainMenu();
        player.Execute("key Return");
        player.Execute("key DownArrow");
        player.Execute("key Return");

        // Item 2 has a food entry, but the field refuses it, so Use only alerts and both the count
        // and life stay the same.
        Assert.Contains("log [sound] SE_ALERT", player.Execute("click Use"));
        Assert.Equal(5, bag().GetHaveItem(2));
        Assert.Equal(3000, SaveDataManager.GetInstance().GetSaveData().m_statusData.m_life);
    }

    [Fact]
    public void HoldingAnItemClosesTheBagAndTheMenu()
    {
        GamePlayer player = openMainMenu();
        player.Execute("key Return");

        string field = player.Execute("key Return");

        Assert.Contains("gone button Item1", field);
        Assert.Contains("gone button bag", field);
        // Return on the first entry makes item 1 the held item and closes both windows.
        Assert.Equal(1, SaveDataManager.GetInstance().GetSaveData().m_equipData.m_present);
    }

    [Fact]
    public void SavingWritesTheSlotAndANewStartOffersLoad()
    {
        GamePlayer player = openMainMenu();
        player.Execute("click saveLoad");
        // Slot keys count from 0 and labels count from 1, so Slot1 reads "Slot 2".
        Assert.Contains("text Slot1: Slot 2 (empty)", player.Execute("click Save"));

        string menu = player.Execute("click Slot1");
        Assert.Contains("gone button Slot1", menu);
        // The newline after saveLoad shows that the menu entry is back and not marked disabled.
        Assert.Contains("button saveLoad\n", menu);
        string saved = File.ReadAllText(Path.Combine(TestGame.SaveDir, "save1.json"));

        // A new game started with only save1.json still offers Load game, so the written file
        // counts as a save.
        TestGame.Start(dir => File.WriteAllText(Path.Combine(dir, "save1.json"), saved));
        Assert.True(GamePlayer.Screen().ContainsKey("button LoadGame"));
    }

    [Fact]
    public void TitleInTheLoadSaveWindowReturnsToTheTitle()
    {
        GamePlayer player = openMainMenu();
        player.Execute("click saveLoad");
        // The title question opens with No focused.
        Assert.Contains("focus No", player.Execute("click Title"));

        player.Execute("click Yes");
        // Thirty frames let the change back to the title finish.
        player.Execute("frames 30");

        Assert.True(GamePlayer.Screen().ContainsKey("button NewGame"));
        Assert.False(GamePlayer.Screen().ContainsKey("button ShowHide"));
    }

    [Fact]
    public void CancelInTheTitleQuestionAnswersNo()
    {
        GamePlayer player = openMainMenu();
        player.Execute("click toTitle");

        string menu = player.Execute("key Escape");

        Assert.Contains("gone text Message", menu);
        Assert.Contains("button toTitle\n", menu);
    }

    [Theory]
    [InlineData("pictureBook", "text Empty: Nothing recorded yet.")]
    [InlineData("npc", "text Empty: You have met nobody yet.")]
    [InlineData("quest", "text Empty: No quests.")]
    [InlineData("map", "text MapName: West ranch")]
    [InlineData("animal", "text Empty: No animals.")]
    [InlineData("option", "text Options: Options")]
    public void EachMenuEntryOpensItsWindowAndCancelClosesIt(string in_entry, string in_shown)
    {
        GamePlayer player = openMainMenu(SAVE_FLAGS);

        Assert.Contains(in_shown, player.Execute("click " + in_entry));

        string menu = player.Execute("key Escape");
        Assert.Contains("button " + in_entry + "\n", menu);
        // The part before the colon is the screen key, such as "text Empty", and it must be gone
        // after Escape.
        Assert.False(GamePlayer.Screen().ContainsKey(in_shown.Split(':')[0]));
    }

    [Fact]
    public void PeopleQuestsAndPictureBookListWhatTheGameRecorded()
    {
        GamePlayer player = openMainMenu();
        SaveData save = SaveDataManager.GetInstance().GetSaveData();
        // Flags 2009 and 2015 and quest order 1 are set on the live save before the lists open,
        // and the lists then show characters 9 and 15 and quest 1.
        save.m_flagData.SetFlag(2009, 1);
        save.m_flagData.SetFlag(2015, 1);
        save.m_eventParamData.m_questOrder = 1;

        string npc = player.Execute("click npc");
        Assert.Contains("text Chara9: Ana", npc);
        Assert.Contains("text Chara15: Jake", npc);
        player.Execute("key Escape");
        Assert.Contains("text Quest1: Find a lost choker", player.Execute("click quest"));
        player.Execute("key Escape");
        string book = player.Execute("click pictureBook");
        Assert.Contains("text Chara15: Jake", book);
        // The picture book lists the character but no item entries.
        Assert.DoesNotContain("Item", book);
    }

    [Fact]
    public void ClosingADialogGivesTheFocusBackToTheWindowBelow()
    {
        GamePlayer player = openMainMenu();
        player.Execute("click saveLoad");
        player.Execute("click Title");
        player.Execute("click No");
        // Answering No gives focus back to the load/save window's Save button, and the arrow keys
        // move within that window again.
        Assert.Equal("Save", TestGame.Focus());
        Assert.Contains("focus Load", player.Execute("key DownArrow"));
    }

    [Fact]
    public void TheMiniMapsArrowsReachEveryArea()
    {
        GamePlayer player = loadToField();
        player.Execute("window miniMap");
        // Each Down moves focus to the next area, in this order, through to Mountain.
        foreach (string area in new[] { "Ranch_E", "Ranch_S", "Town", "Beach_W", "Beach_C", "Beach_E", "Ground", "Lighthouse", "Mountain" })
        {
            player.Execute("key DownArrow");
            Assert.Equal(area, TestGame.Focus());
        }
    }

    [Fact]
    public void TheCreditsPlayTheirMusicAndCloseOnAFreshPress()
    {
        GamePlayer player = openMainMenu(SAVE_FLAGS);
        Assert.Contains("log [sound] BGM 25", player.Execute("click credit"));

        string menu = player.Execute("key Return");

        Assert.Contains("gone text Credits", menu);
        // Closing the credits lets the BGM schedule run again.
        Assert.True(SoundScheduleManager.GetInstance().IsEnableBgmSchedule());
        Assert.Contains("button credit\n", menu);
    }

    [Fact]
    public void TheAssetsSheetShowsTheMoney()
    {
        GamePlayer player = loadToField();

        Assert.Contains("text money: Money 1,200 G", player.Execute("window assetsSheet"));
        // An unknown window name yields exactly this line.
        Assert.Equal("unknown window\n", player.Execute("window nothing"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ALoadedGameHasTheBagAndFlags32And33GateTheMapAndCredits(bool in_flags)
    {
        GamePlayer player = loadToField(in_flags ? SAVE_FLAGS : SAVE0);
        Assert.True(GamePlayer.Screen().ContainsKey("button Bag"));

        player.Execute("click ShowHide");
        // The screen value is the suffix after the control name: empty when enabled, and "
        // (disabled)" when flag 32 is not set.
        Assert.Equal(in_flags ? "" : " (disabled)", GamePlayer.Screen()["button MiniMap"]);
        player.Execute("click MainMenu");
        Assert.Equal(in_flags, GamePlayer.Screen().ContainsKey("button map"));
        Assert.Equal(in_flags, GamePlayer.Screen().ContainsKey("button credit"));
    }

    private static string fastTravel(string in_area)
    {
        // SAVE_FLAGS sets flag 32, which enables the MiniMap button this path clicks.
        GamePlayer player = loadToField(SAVE_FLAGS);
        player.Execute("click ShowHide");
        player.Execute("click MiniMap");
        player.Execute("click " + in_area);
        string travel = player.Execute("click Yes");
        // After travel, focus returns to ShowHide on the field.
        Assert.Equal("ShowHide", TestGame.Focus());
        return travel;
    }

    [Fact]
    public void FastTravelEntersEachAreasMap()
    {
        string[] areas = { "Ranch_W", "Ranch_S", "Ranch_E", "Mountain", "Beach_W", "Beach_C", "Beach_E", "Lighthouse", "Town", "Ground" };
        for (int i = 0; i < areas.Length; i++)
        {
            // Area i loads map i + 2, so Ranch_W gives map 2 and Ground gives map 11. The newline
            // keeps a map number from matching a longer number that starts with it.
            Assert.Contains("log Map " + (i + 2) + "\n", fastTravel(areas[i]));
        }
    }

    [Fact]
    public void FastTravelToAMapThatDoesNotLoadStaysWhereItIs()
    {
        // The test's own row: Ranch_E names a map that is not shipped.
        Dictionary<int, MINIMAPDATA> rows = TestGame.Rows(g_db.MiniMapData);
        // The row under key 3 is the one kept as ranchE. Its map id is changed to 99 and written
        // back before travel.
        MINIMAPDATA ranchE = rows[3];
        MINIMAPDATA missing = ranchE;
        missing.mapId = 99;
        rows[3] = missing;
        try
        {
            string travel = fastTravel("Ranch_E");
            Assert.Contains("log Error: map file load error [ Maps/99/mapdata ]\n", travel);
            Assert.DoesNotContain("log Map", travel);
        }
        finally
        {
            // Runs whether or not the assertions pass, writing the row kept in ranchE back under
            // key 3.
            rows[3] = ranchE;
        }
    }

    [Fact]
    public void AGameSavedOnMap6LoadsThereAndItsEventPlays()
    {
        GamePlayer player = loadToField();
        // Playing the event and answering No leaves the game on map 6, which the save written to
        // slot 0 then holds.
        EventTests.PlayThrough(player, null, "event CH00_013 0 0 0 1760 0 1");
        EventTests.PlayThrough(player, null, "click DialogNo");
        player.Execute("click ShowHide");
        player.Execute("click MainMenu");
        player.Execute("click saveLoad");
        player.Execute("click Save");
        player.Execute("click Slot0");

        // A new game loads the file just written, as slot 0.
        player = loadToField(File.ReadAllText(Path.Combine(TestGame.SaveDir, "save0.json")));
        Assert.Equal(6, MapManager.GetInstance().GetMapID());
        // Character 1 must stand at the center of cell (21, 24) after the load.
        Assert.Equal(MapRenderer.GetInstance().GetCellCenter(new IVec2(21, 24)), CharManager.GetInstance().Get(1).GetPos());
        player.Execute("event CH00_013 0 0 0 1760");
        // Answering yes this time must run the event to its end with no exception logged.
        string played = EventTests.PlayThrough(player, null, "click DialogYes");
        Assert.Contains("log Event end: CH00_013", played);
        Assert.DoesNotContain("Exception", played);
    }

    [Fact]
    public void LoadingFromTheMainMenuEntersTheLoadedMap()
    {
        GamePlayer player = openMainMenu();
        // A slot 1 save with top-level map id 6 is written while the game runs, and loading it
        // from the menu enters map 6.
        File.WriteAllText(Path.Combine(TestGame.SaveDir, "save1.json"), SAVE0.TrimEnd('}') + "},\"m_mapID\":6}");
        player.Execute("click saveLoad");
        player.Execute("click Load");
        Assert.Contains("log Map 6", player.Execute("click Slot1"));
        Assert.Equal(6, MapManager.GetInstance().GetMapID());
    }

    [Fact]
    public void WithTheBagOpenTheMapAndQuestKeysOpenNothing()
    {
        GamePlayer player = loadToField(SAVE_FLAGS);
        Assert.Contains("button Item1", player.Execute("key B"));

        // With the bag open, M and J add no button to the screen.
        Assert.DoesNotContain("button", player.Execute("key M") + player.Execute("key J"));
    }

    [Fact]
    public void WithTheMainMenuOpenTheBagKeyWaitsUntilItCloses()
    {
        GamePlayer player = openMainMenu();
        // B does nothing while the main menu is open. Once Escape closes the menu, B opens the
        // bag.
        Assert.DoesNotContain("button Item1", player.Execute("key B"));

        player.Execute("key Escape");
        Assert.Contains("button Item1", player.Execute("key B"));
    }
}
