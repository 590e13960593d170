/*
 * Checks the field overlays and fishing windows against the shop save. Each test reaches the field
 * with ShopTests.LoadToField, opens a window by name or through a HUDManager call, and asserts on
 * the screen lines the next command or frame step returns. Several tests change a window while it
 * is open, through its own methods or through HUDManager, then step one frame so the new state is
 * drawn. Equip reads the equipment record that the seed choice and the held item are written to.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The field overlays and the fishing windows, opened with `window NAME` on the field (see
/// ShopTests for the save).
/// </summary>
public class FieldOverlayTests
{
    /// <summary>
    /// The record is fetched from the save manager on every call, so a test sees what the windows
    /// have just written.
    /// </summary>
    private static EquipData Equip()
    {
        return SaveDataManager.GetInstance().GetSaveData().m_equipData;
    }

    [Fact]
    public void SelectSeedEquipsTheSeedShownAndHidesTheSelectNowMark()
    {
        GamePlayer player = ShopTests.LoadToField();
        Assert.Contains("text Item: Turnip seeds x2", player.Execute("window selectSeed"));
        // While the seed window is open the select-now mark is hidden, and deciding shows it
        // again.
        Assert.False(HUDManager.GetInstance().isSelectNowShow());

        Assert.Contains("window selectSeed: decide", player.Execute("key Return"));
        // Decide writes the shown seed's item id, 4, as both the seed and the selected item.
        Assert.Equal(4, Equip().m_seed);
        Assert.Equal(4, Equip().m_Select);
        Assert.True(HUDManager.GetInstance().isSelectNowShow());
    }

    [Fact]
    public void SelectSeedWithoutSeedsSaysSoAndCancels()
    {
        GamePlayer player = ShopTests.LoadToField();
        // Setting the count of item 4 to 0 leaves no seeds, so the window shows its empty text and
        // Return cancels with no seed equipped.
        ShopTests.Bag().SetHaveItem(4, 0, false);
        Assert.Contains("text NoEntries: You have no seeds.", player.Execute("window selectSeed"));

        Assert.Contains("window selectSeed: cancel", player.Execute("key Return"));
        Assert.Equal(0, Equip().m_seed);
    }

    [Fact]
    public void SelectNowShowsTheItemInHandUnlessHidden()
    {
        GamePlayer player = ShopTests.LoadToField();
        // Item 2 is made the item in hand before the window opens, and the window shows it with
        // its bag count of 5.
        Equip().m_Select = 2;
        Assert.Contains("text SelectNow: Potato x5", player.Execute("window selectNow"));

        HUDManager.GetInstance().selectNowShow(false);
        Assert.Contains("gone text SelectNow", player.Execute("frames 1"));
    }

    [Fact]
    public void TargetInfoShowsTheCropBeforeHarvest()
    {
        GamePlayer player = ShopTests.LoadToField();
        Assert.Contains("text Info: Turnip x3 Fair / Ready to harvest / Wants water", player.Execute("window targetInfo"));

        // The next frame redraws from the new content, with "?" in place of the crop name.
        Object.FindObjectOfType<HUDWndTargetInfo>().changeContent(1, 3, false, 0, 2, false, true, false);
        Assert.Contains("text Info: ? x3 Good / Wants fertilizer", player.Execute("frames 1"));
    }

    [Fact]
    public void StrobeMessageWaitsForTheScriptAndGoesAfterItsTime()
    {
        GamePlayer player = ShopTests.LoadToField();
        HUDManager.GetInstance().strobeMessagePendCreatingByScript(true);
        // While the script holds creation back, opening the window shows no message at all.
        Assert.DoesNotContain("Message", player.Execute("window strobeMessage"));

        HUDManager.GetInstance().strobeMessagePendCreatingByScript(false);
        Assert.Contains("text Message: The shop is open.", player.Execute("frames 1"));
        // The message is gone again within 130 frames.
        Assert.Contains("gone text Message", player.Execute("frames 130"));
    }

    [Fact]
    public void StrobeMessageForAnItemFadesWhileAWindowHoldsTheInput()
    {
        GamePlayer player = ShopTests.LoadToField();
        HUDManager.GetInstance().strobeMessageActive(window => window.setupForItem(2, 3, true));
        Assert.Contains("text Item: Got Potato x3 (new!)", player.Execute("frames 2"));

        player.Execute("window mainMenuShortcut");
        player.Execute("key Return");
        // A window holding input makes the item message fade. After 130 frames its alpha is 0,
        // though the object still exists.
        player.Execute("frames 130");
        Assert.Equal(0f, Object.FindObjectOfType<HUDWndStrobeMessage>().GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void InfoPictureShowsTheLabelledPicture()
    {
        GamePlayer player = ShopTests.LoadToField();
        Assert.Contains(": EV_00", player.Execute("window infoPicture"));
        // An unknown label is refused with false.
        Assert.False(Object.FindObjectOfType<HUDWndInfoPicture>().setPicture("EV_99"));
    }

    [Fact]
    public void ProgressAndMoneyPanelsShowAndClose()
    {
        GamePlayer player = ShopTests.LoadToField();
        Assert.Contains("text Progress: Progress 0", player.Execute("window progress"));
        // The 1200 in the save is shown with a thousands separator.
        Assert.Contains("text Money: 1,200 G", player.Execute("window money"));

        HUDManager.GetInstance().progressActive(false, true);
        HUDManager.GetInstance().moneyActive(false);
        string gone = player.Execute("frames 1");
        Assert.Contains("gone text Progress", gone);
        Assert.Contains("gone text Money", gone);
    }

    [Fact]
    public void BagShortcutOpensTheBagWithTheBagKey()
    {
        GamePlayer player = ShopTests.LoadToField();
        player.Execute("window bagShortcut");

        Assert.Contains("text Tab: Crops", player.Execute("key B"));
        Assert.NotNull(Object.FindObjectOfType<HUDWndBagList>());
    }

    [Fact]
    public void BagShortcutRefusesWhenItsPredicateSaysNo()
    {
        GamePlayer player = ShopTests.LoadToField();
        HUDManager.GetInstance().bagShortcutActive(HUDWndBagShortcut.DIParams.create(() => false, null), null);
        // Two frames give the shortcut time to appear before it is clicked.
        player.Execute("frames 2");

        Assert.Contains("SE_ALERT", player.Execute("click Bag"));
        Assert.Null(Object.FindObjectOfType<HUDWndBagList>());
    }

    [Fact]
    public void FishSliderReportsItsGaugeToItsOpener()
    {
        GamePlayer player = ShopTests.LoadToField();
        Assert.Contains("slider Gauge: 0.25", player.Execute("window fishSlider 0.25"));
        Object.FindObjectOfType<HUDWndFishSlider>().closeHUD(false, HUDRsltWnd.createDecide());
        Assert.Contains("window fishSlider: decide 0.25", player.Execute("frames 1"));

        // A value of 1.3 is shown as exactly 1, and the newline rules out a longer number.
        Assert.Contains("slider Gauge: 1\n", player.Execute("window fishSlider 1.3"));
    }

    [Fact]
    public void FishingPointShowsThePoints()
    {
        GamePlayer player = ShopTests.LoadToField();
        Assert.Contains("text Point: Points 10", player.Execute("window fishingPoint"));

        HUDManager.GetInstance().fishingPointActive(true, 25);
        Assert.Contains("text Point: Points 25", player.Execute("frames 1"));
    }
}
