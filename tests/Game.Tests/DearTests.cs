/*
 * These tests drive story, festival, date and system events through command strings sent to a
 * GamePlayer. They check the "log" and "text" lines that come back, together with event flags,
 * affection from the save data, the current map id and which window prefabs exist afterwards.
 * Every test begins with EventTests.StartOnField. Any flags an event reads, such as the festival
 * id or the dog race rank, are set before the event command is sent.
 */
using UnityEngine;
using Xunit;

public class DearTests
{
    /// <summary>
    /// This always passes null as the middle argument of EventTests.PlayThrough. When no command is
    /// given it sends "frames 1", which simply plays on from where the event stopped.
    /// </summary>
    private static string PlayThrough(GamePlayer in_player, string in_command = "frames 1")
    {
        return EventTests.PlayThrough(in_player, null, in_command);
    }

    private static bool Flag(int in_id)
    {
        return EventManager.GetInstance().CheckFlag(in_id);
    }

    /// <summary>
    /// Reads m_havorable for one character from the event parameters in the save data. The asserts
    /// compare absolute values, so they rely on the state that StartOnField sets up.
    /// </summary>
    private static int Affection(int in_charaId)
    {
        return SaveDataManager.GetInstance().GetSaveData().m_eventParamData.GetParam_byCharaId(in_charaId).m_havorable;
    }

    [Fact]
    public void CharacterEventAnswerPicksTheAffection()
    {
        GamePlayer player = EventTests.StartOnField();

        PlayThrough(player, "event C100_002");
        string output = PlayThrough(player, "click Item1");
        Assert.Contains("text TalkMessage: I'm glad. It's nicer with two.", output);
        Assert.Equal(50, Affection(9));

        // The same event is played a second time on the same save, so 60 is the affection after
        // both answers, not after Item2 alone.
        PlayThrough(player, "event C100_002");
        output = PlayThrough(player, "click Item2");
        Assert.Contains("text TalkMessage: Oh... another time, then.", output);
        Assert.Equal(60, Affection(9));
        Assert.Contains("log field", output);
    }

    [Fact]
    public void FishingFestivalStartsWithItsRivalsAndSpectators()
    {
        GamePlayer player = EventTests.StartOnField();
        EventManager.GetInstance().SetFlagValue((int)GTFLAG.FestivalId, DBaccessor.COMMONDEF.COMMONDEF_FESTIVAL_FISHING);

        string output = player.Execute("event CalendarEvent_FestivalStart_Fishing") + player.Execute("frames 120");

        Assert.Contains("log Map 5 (event)", output);
        Assert.Contains("text TalkMessage: Welcome to the fishing contest! Anglers, to your places!", output);
        // These characters must be placed once the festival has started.
        foreach (int id in new[] { 20, 21, 22, 23, 24, 26 })
        {
            Assert.NotNull(CharManager.GetInstance().Get(id));
        }
        // Map 5 is logged first with "(event)" and again without it once the play-through ends, so
        // the match includes the newline.
        output = PlayThrough(player);
        Assert.Contains("log Map 5\n", output);
        Assert.True(Flag((int)GTFLAG.FishingSecondPhase) && Flag(1651) && Flag(1652));
        Assert.Null(CharManager.GetInstance().Get(21));
    }

    [Theory]
    [InlineData(0)]
    [InlineData(2)]
    public void DogRaceStartsWithTheDogsPlacedAndItsRetireButtonStartsTheRetire(int in_rank)
    {
        GamePlayer player = EventTests.StartOnField();
        EventManager.GetInstance().SetFlagValue((int)GTFLAG.FestivalId, DBaccessor.COMMONDEF.COMMONDEF_FESTIVAL_DOGRACE);
        EventManager.GetInstance().SetFlagValue((int)GTFLAG.DogRaceRank, in_rank);

        string output = PlayThrough(player, "event CalendarEvent_FestivalStart_Dograce");

        Assert.Contains("log Map 11 (event)", output);
        Assert.Contains("text Sign: Ready... Go!", output);
        Assert.Contains("log Dog race rank " + in_rank + ": 21 22 23", output);
        // Dogs 45 to 48 stand in column 1, starting at row 4 times the rank. For rank 2 that is
        // rows 8 to 11.
        for (int y = 0; y < 4; y++)
        {
            Assert.Equal(MapRenderer.GetInstance().GetCellCenter(new IVec2(1, 4 * in_rank + y)), CharManager.GetInstance().Get(45 + y).GetPos());
        }
        Assert.True(Flag(1653) && Flag(1654));
        // The test passes when clicking Retire logs the retire script under this exact name as
        // unknown.
        Assert.Contains("log Warning: Unknown event script: CalendarEvent_FestivalRetire_Digrace", player.Execute("click Retire"));
    }

    [Fact]
    public void PromisedDateChainsToItsDateEvent()
    {
        GamePlayer player = EventTests.StartOnField();

        string output = PlayThrough(player, "event CalendarEvent_PromiseTime_Date 9 0 0 1 0 1");

        Assert.Contains("text TalkMessage: Shall we go? I know a place.", output);
        Assert.Contains("log Event start: CalendarEvent_StaryNight", output);
        Assert.Contains("text TalkMessage: I'll remember tonight.", output);
        // The output must also contain the chained event's lines. The affection and the map are
        // checked after both events have run.
        Assert.Equal(30, Affection(9));
        Assert.Contains("log Map 8\n", output);
    }

    [Theory]
    [InlineData("event CalendarEvent_PromiseTime_Date 9 0 0 0 0 0", null, "text TalkMessage: Thank you for coming with me.")]
    [InlineData("event CalendarEvent_Notice_Anniversary 9 0 0 0 0 1", "Item2", "text TalkMessage: It is our anniversary, silly.")]
    [InlineData("event CalendarEvent_FestivalTimeUp 0 0 0 0 1", null, "text TalkMessage: Time is up! The contest is over.")]
    [InlineData("event 14013", null, "text TalkName: Herba")]
    [InlineData("event C101_000", "Item1", "text TalkMessage: I knew you would like it!")]
    [InlineData("event CH03_000", null, "text TalkMessage: Everything goes dark.")]
    [InlineData("event CH03_013", null, "text TalkMessage: I'll be right back, wait for me!")]
    [InlineData("event Debug_CH01 7 0 0 0 0 1", null, "text TalkMessage: Thank you, I'll treasure it.")]
    public void ShippedEventsPlayToTheFieldWithoutAnError(string in_command, string in_answer, string in_shown)
    {
        GamePlayer player = EventTests.StartOnField();

        // With an answer, the outputs of both play-throughs are searched together. "Error" and
        // "Exception" are case-sensitive substring checks over all of that text.
        string output = PlayThrough(player, in_command);
        if (in_answer != null)
        {
            output += PlayThrough(player, "click " + in_answer);
        }

        Assert.Contains(in_shown, output);
        Assert.Contains("log field", output);
        Assert.DoesNotContain("Error", output);
        Assert.DoesNotContain("Exception", output);
    }

    [Fact]
    public void InvitationAnsweredYesPromisesTheDate()
    {
        GamePlayer player = EventTests.StartOnField();
        Assert.Contains("text Message: Will you come to the fireworks with me?", PlayThrough(player, "event CalendarEvent_InviteEvent 9"));

        string output = PlayThrough(player, "click Item1");

        Assert.Contains("text TalkMessage: Then it's a date!", output);
        // Answering yes sets both flags. The next test checks that answering no leaves both unset.
        Assert.True(Flag(1650) && Flag((int)GTFLAG.AnnifersaryPrayerOK1st));
    }

    [Fact]
    public void InvitationAnsweredNoGoesToTheNextTalk()
    {
        GamePlayer player = EventTests.StartOnField();
        PlayThrough(player, "event CalendarEvent_InviteEvent 9");

        string output = PlayThrough(player, "click Item2");

        // The talk that follows a refusal is reported as an unknown script, yet the event still
        // returns to the field.
        Assert.Contains("log Warning: Unknown event script: TalkEvent_", output);
        Assert.False(Flag(1650) || Flag((int)GTFLAG.AnnifersaryPrayerOK1st));
        Assert.Contains("log field", output);
    }

    [Theory]
    [InlineData("10005", null, "HUDWndLivestockViewList")]
    [InlineData("10006", null, "HUDWndStorageList")]
    [InlineData("10007", null, "HUDWndRecipeList")]
    [InlineData("10009", "Item1", "HUDWndAssetsSheet")]
    [InlineData("10009", "Item2", "HUDWndDlgNormalScrollList")]
    [InlineData("10010", null, "HUDWndStorageList")]
    [InlineData("10011", "Item2", "HUDWndStorageList")]
    [InlineData("10012", null, "HUDWndDlgBuildingInfoMaterial")]
    [InlineData("10013", "Item1", "HUDWndRecipeList")]
    [InlineData("10003", null, "HUDWndDlgQuestOrder")]
    public void SystemScriptStartedByIdOpensItsWindowWhenItEnds(string in_id, string in_answer, string in_window)
    {
        GamePlayer player = EventTests.StartOnField();

        string output = player.Execute("event " + in_id);
        if (in_answer != null)
        {
            // For rows with an answer, the window must not exist before the click, so it is the
            // answer that opens it.
            Assert.Null(GameObject.Find(in_window + "(Clone)"));
            output += player.Execute("click " + in_answer);
        }

        Assert.Contains("log Event end: System_", output);
        // The window is searched for by the "(Clone)" name that an instantiated prefab gets.
        Assert.NotNull(GameObject.Find(in_window + "(Clone)"));
    }

    [Fact]
    public void MineStairsGoDownAFloorAndOut()
    {
        GamePlayer player = EventTests.StartOnField();
        Assert.Contains("text DialogMessage: Go down the stairs?", PlayThrough(player, "event 14003 0 0 1"));

        Assert.Contains("log Mine floor 1", PlayThrough(player, "click DialogYes"));
        // Going down the stairs moves the player to map 12. Starting the same event again without
        // arguments leads out and back to map 5.
        Assert.Equal(12, MapManager.GetInstance().GetMapID());

        PlayThrough(player, "event 14003");
        Assert.Contains("log Mine exit", PlayThrough(player, "click DialogYes"));
        Assert.Equal(5, MapManager.GetInstance().GetMapID());
    }

    [Fact]
    public void DebugJumpStartsTheCharacterEventOrReportsItUnknown()
    {
        GamePlayer player = EventTests.StartOnField();

        string output = PlayThrough(player, "event Debug_Dear_C100 2");
        // The jump's argument becomes the event number: 2 after Debug_Dear_C100 starts C100_002.
        Assert.Contains("log Event start: C100_002", output);
        Assert.Contains("text TalkMessage: The stars come out early up here.", output);
        // Answering ends C100_002 before the next jump is started.
        PlayThrough(player, "click Item1");

        output = PlayThrough(player, "event Debug_Dear_C107 3");
        // For C107 with 3 the jump looks for C107_003, and because that event is unknown a warning
        // is logged before the game returns to the field.
        Assert.Contains("log Warning: Unknown event script: C107_003", output);
        Assert.Contains("log field", output);
    }
}
