/*
 * Checks the smaller dialog windows one at a time. Each test loads the shop save onto the field
 * through ShopTests.LoadToField, opens a window by name with the player's text commands, drives it
 * with keys, clicks or frame steps, and asserts on the screen lines those commands return. A
 * closing window reports a line such as "window NAME: decide ..." or "window NAME: cancel", with
 * any chosen value appended, so each dialog's result is read from that line. The yes/no and
 * decide-key tests start events by number instead and follow their log lines.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The remaining dialogs: loading, waiting, tips, two-choice, scroll lists, quests, name and
/// gender, race sign and retire button, opened with `window NAME` on the field.
/// </summary>
public class DialogTests
{
    [Fact]
    public void LoadingSliderClosesItselfWhenItsStepsAreDone()
    {
        GamePlayer player = ShopTests.LoadToField();
        // With 3 steps, the opening already shows one step done, 1/3 shown as 0.33. One more frame
        // gives 2/3, shown as 0.67, and two further frames let the last step finish and the window
        // close itself.
        Assert.Contains("slider Bar: 0.33", player.Execute("window loadingSlider 3"));
        Assert.Contains("slider Bar: 0.67", player.Execute("frames 1"));
        Assert.Contains("window loadingSlider: shutdown", player.Execute("frames 2"));
    }

    [Fact]
    public void WaitingWithoutBackgroundHidesIt()
    {
        GamePlayer player = ShopTests.LoadToField();
        Assert.Contains("text Waiting: Please wait", player.Execute("window waiting"));

        // Both the window's own flag and the Background child's active state are checked, so the
        // flag and the shown object must agree.
        Assert.False(Object.FindObjectOfType<HUDWndWaiting>().isHavingBG());
        Assert.False(Object.FindObjectOfType<HUDWndWaiting>().transform.Find("Background").gameObject.activeSelf);
    }

    [Fact]
    public void NormalScrollListOpensATipAndMarksItRead()
    {
        GamePlayer player = ShopTests.LoadToField();
        Assert.Contains("text Tips1: Watering (new!)", player.Execute("window dlgNormalScrollList"));

        // Decide opens the focused tip, and both of its lines must be shown.
        string tip = player.Execute("key Return");
        Assert.Contains("text Line0: Water your crops every day.", tip);
        Assert.Contains("text Line1: Rain waters them for you.", tip);
        // The first Escape only closes the tip and returns to the list, where the "(new!)" mark is
        // gone because the tip has been read. Only the second Escape cancels the list.
        Assert.Contains("text Tips1: Watering", player.Execute("key Escape"));
        Assert.Contains("window dlgNormalScrollList: cancel", player.Execute("key Escape"));
    }

    [Fact]
    public void MiniScrollListGivesTheMineFloorChosen()
    {
        GamePlayer player = ShopTests.LoadToField();
        Assert.Contains("text Level30: Floor 30", player.Execute("window dlgMiniScrollList"));

        // The list opens on Floor 30. One step down followed by decide reports m_targetLevel=5.
        player.Execute("key DownArrow");
        Assert.Contains("window dlgMiniScrollList: decide m_targetLevel=5", player.Execute("key Return"));
    }

    [Fact]
    public void ChoiceDialogGivesTheLowerChoiceOrCancel()
    {
        GamePlayer player = ShopTests.LoadToField();
        Assert.Contains("text Down: Go home", player.Execute("window dlgChoiceABorCancel"));

        player.Execute("key DownArrow");
        Assert.Contains("window dlgChoiceABorCancel: decide m_isUp=False", player.Execute("key Return"));

        // The window is opened a second time because decide closed the first one.
        player.Execute("window dlgChoiceABorCancel");
        Assert.Contains("window dlgChoiceABorCancel: cancel", player.Execute("key Escape"));
    }

    [Fact]
    public void QuestOrderAndCompletedShowTheQuestAndItsReward()
    {
        GamePlayer player = ShopTests.LoadToField();
        Assert.Contains("text Quest: Find a lost choker", player.Execute("window dlgQuestOrder"));
        Assert.Contains("window dlgQuestOrder: decide", player.Execute("key Return"));

        string completed = player.Execute("window questCompleted");
        Assert.Contains("text Item: Potato", completed);
        Assert.Contains("text Count: 1", completed);
        // Escape on the completed window still reports decide, not cancel.
        Assert.Contains("window questCompleted: decide", player.Execute("key Escape"));
    }

    [Fact]
    public void CancelAnswersNoInTheYesNoDialog()
    {
        GamePlayer player = ShopTests.LoadToField();
        // The event opens a yes/no question. Escape answers it, and 30 frames let the event run to
        // its end.
        player.Execute("event 14003 0 0 1");

        string answered = player.Execute("key Escape") + player.Execute("frames 30");
        Assert.Contains("gone text DialogMessage", answered);
        Assert.Contains("log Event end: System_MineStairs", answered);
        // The absence of any "log Mine" line shows that the no answer entered no floor.
        Assert.DoesNotContain("log Mine", answered);
    }

    [Fact]
    public void DecidePressesTheFocusedDialogButton()
    {
        GamePlayer player = ShopTests.LoadToField();
        player.Execute("event 14003 0 0 1");
        // Z on the same question presses the focused button, which enters floor 1.
        Assert.Contains("log Mine floor 1", player.Execute("key Z") + player.Execute("frames 30"));

        player.Execute("event 10003");
        Assert.Contains("text Quest1: Find a lost choker", player.Execute("key Z"));
        player.Execute("key Escape");

        player.Execute("window dlgWinL");
        // Z closes the message window, and focus goes back to the field HUD's ShowHide button.
        Assert.Contains("gone text Message", player.Execute("key Z"));
        Assert.Equal("ShowHide", TestGame.Focus());
    }

    [Fact]
    public void NameDialogRefusesAnEmptyNameAndGivesTheNameTyped()
    {
        GamePlayer player = ShopTests.LoadToField();
        Assert.Contains("text Title: Your name?", player.Execute("window dlgSettingName"));

        // Return with nothing typed is refused with the alert sound, and the dialog stays open.
        Assert.Contains("SE_ALERT", player.Execute("key Return"));
        Assert.Contains("text Text: Mika", player.Execute("type Mika"));
        Assert.Contains("window dlgSettingName: decide m_name=Mika", player.Execute("key Return"));
    }

    [Fact]
    public void GenderDialogGivesTheGenderChosen()
    {
        GamePlayer player = ShopTests.LoadToField();
        player.Execute("window dlgSettingGender");

        player.Execute("key DownArrow");
        Assert.Contains("window dlgSettingGender: decide m_gender=female", player.Execute("key Return"));
    }

    [Fact]
    public void RaceSignCallsReadyGoAndCloses()
    {
        GamePlayer player = ShopTests.LoadToField();
        Assert.Contains("text Sign: Ready... Go!", player.Execute("window raceSign"));
        // The sign needs 120 frames to run through its text and report decide.
        Assert.Contains("window raceSign: decide", player.Execute("frames 120"));
    }

    [Fact]
    public void RetireButtonCallsTheRacesRetire()
    {
        GamePlayer player = ShopTests.LoadToField();
        player.Execute("window retireButton");

        string retired = player.Execute("click Retire");
        Assert.Contains("log Retire pressed", retired);
        Assert.Contains("window retireButton: decide", retired);
    }
}
