/*
 * Drives story events from start to end. Each test starts a new game or loads the field, fires an
 * event by name with numeric arguments, and uses PlayThrough to step frames and press decide on
 * talk until the event sequence returns to the field. PlayThrough stops early when a yes/no dialog
 * or a choice list appears, so the test answers it with a click and calls PlayThrough again.
 * Assertions then read the collected output, the talk lines in order, event flags through Flag,
 * and the save, partner and map state the events changed.
 */
using System.Collections.Generic;
using System.Text;
using Xunit;

public class EventTests
{
    /// <summary>
    /// Runs the events on, pressing decide on each talk line shown, until the events end on the
    /// field (or a dialog asks); returns all that changed and the talk lines in order.
    /// </summary>
    internal static string PlayThrough(GamePlayer in_player, List<string> out_lines = null, string in_command = "frames 1")
    {
        // The first command's output is kept too, so a "log field" it already printed ends the
        // loop before any frame is stepped.
        StringBuilder output = new StringBuilder(in_player.Execute(in_command));
        // At most 400 polls of 10 frames each, about 4000 frames, run before the method gives up
        // and returns what it saw. The whole output so far is searched on every poll.
        for (int i = 0; i < 400 && !output.ToString().Contains("log field"); i++)
        {
            output.Append(in_player.Execute("frames 10"));
            Dictionary<string, string> screen = GamePlayer.Screen();
            // A yes/no button or a first choice entry needs an answer the caller picks, so the
            // loop stops without pressing anything.
            if (screen.ContainsKey("button DialogYes") || screen.ContainsKey("button Item1"))
            {
                break;
            }
            string line;
            if (screen.TryGetValue("text TalkMessage", out line))
            {
                // The same line can still be on screen at the next poll. It is added only when it
                // differs from the last line kept, so each shown line appears once and in order.
                // Decide is pressed in either case.
                if (out_lines != null && (out_lines.Count == 0 || out_lines[out_lines.Count - 1] != line))
                {
                    out_lines.Add(line);
                }
                output.Append(in_player.Execute("key Return"));
            }
        }
        return output.ToString();
    }

    /// <summary>
    /// A new game played through its opening: the player is on the field.
    /// </summary>
    internal static GamePlayer StartOnField()
    {
        GamePlayer player = TestGame.Start();
        // Return is sent first, the same press the opening test makes after TestGame.Start, and
        // the opening is then played through to the field.
        PlayThrough(player, null, "key Return");
        return player;
    }

    private static bool Flag(int in_id)
    {
        return EventManager.GetInstance().CheckFlag(in_id);
    }

    [Fact]
    public void NewGamePlaysTheOpeningLineByLineAndEndsOnTheField()
    {
        GamePlayer player = TestGame.Start();
        player.Execute("key Return");
        List<string> lines = new List<string>();

        string output = PlayThrough(player, lines);

        Assert.Equal(new[] {
            ": Oh, you're awake at last.", ": You were lying in the field. Are you hurt?",
            ": Come, I'll show you the farm.", ": This is the farm I told you about.",
            ": Nobody has worked it for years.", ": Could you look after it for us?",
            ": Take these to start with. Good luck!" }, lines);
        Assert.Contains("log Event start: CH00_002", output);
        Assert.Contains("log field", output);
        // Flag 0x758 and 10 of item 224 are what the opening leaves behind, and the log line names
        // the same gift.
        Assert.True(Flag(0x758));
        Assert.Equal(10, SaveDataManager.GetInstance().GetSaveData().m_PlayerData.GetHaveItem(224));
        Assert.Contains("log Got Potato seeds x10", output);
        Assert.DoesNotContain("Error", output);
        Assert.False(GamePlayer.Screen().ContainsKey("text TalkMessage"));
    }

    [Fact]
    public void SceneOnAnEventMapSetsItsFlagAndReloadsTheMapInNormalMode()
    {
        GamePlayer player = StartOnField();
        List<string> lines = new List<string>();

        string output = PlayThrough(player, lines, "event CH01_013");

        // The event first loads map 2 in event mode. The later "log Map 2" followed directly by a
        // newline, with no "(event)", is the reload in normal mode after the scene ends.
        Assert.Contains("log Map 2 (event)", output);
        Assert.Equal(new[] { ": So you're the new farmer.", ": I'm Jake. I look after the animals around here." }, lines);
        Assert.Contains("log Map 2\n", output);
        Assert.True(Flag(1886));
        // The flag named by character 15's picture book entry is set as well, while flag 5 stays
        // clear.
        Assert.True(Flag(g_db.CharDefine[15].picturebook_flag));
        Assert.False(Flag(5));
        Assert.Equal(2, MapManager.GetInstance().GetMapID());
    }

    [Fact]
    public void TalkOnlyEventShowsItsLineWithTheSpeakersName()
    {
        GamePlayer player = StartOnField();
        // Setting flag 1903 beforehand and finding it clear afterwards shows that the event clears
        // it.
        EventManager.GetInstance().SetFlag(1903);

        string output = player.Execute("event CH01_003");

        Assert.Contains("text TalkName: Ana", output);
        Assert.Contains("text TalkMessage: The shipping box takes your crops every evening.", output);
        Assert.Contains("log field", PlayThrough(player));
        Assert.False(Flag(1903));
    }

    [Fact]
    public void GiftToAnNpcRaisesItsAffection()
    {
        GamePlayer player = StartOnField();
        SaveData save = SaveDataManager.GetInstance().GetSaveData();
        // One of item 223 is put in the bag so the gift has something to use. Afterwards the count
        // is 0, character 26's affection is 5, and map 7 is loaded.
        save.m_PlayerData.SetHaveItem(223, 1, false);

        string output = PlayThrough(player, null, "event CH01_007 0 0 0 0 0 1");

        Assert.Contains("log Used item 223 x1", output);
        Assert.Equal(5, save.m_eventParamData.GetParam_byCharaId(26).m_havorable);
        Assert.Equal(0, save.m_PlayerData.GetHaveItem(223));
        Assert.Equal(7, MapManager.GetInstance().GetMapID());
    }

    [Fact]
    public void ItemUseAnsweredYesPlaysTheScene()
    {
        GamePlayer player = StartOnField();
        player.Execute("event CH01_015 0 0 0 1700 0 1");
        // The event stops at its yes/no question, and PlayThrough returns there.
        string output = PlayThrough(player);
        Assert.Contains("text DialogMessage: Use the stone here?", output);

        output = player.Execute("click DialogYes") + PlayThrough(player);

        Assert.Contains("log Map 6 (event)", output);
        Assert.Contains("log Used item 851 x1", output);
        Assert.True(Flag(162));
        Assert.Contains("log field", output);
    }

    [Fact]
    public void ItemUseAnsweredNoClearsTheTriggerFlag()
    {
        GamePlayer player = StartOnField();
        // Flag 1700 is set first so the test can see the no answer clear it.
        EventManager.GetInstance().SetFlag(1700);
        player.Execute("event CH01_015 0 0 0 1700 0 1");
        PlayThrough(player);

        string output = player.Execute("click DialogNo") + PlayThrough(player);

        Assert.False(Flag(1700));
        Assert.False(Flag(162));
        Assert.DoesNotContain("Used item", output);
        Assert.Contains("log field", output);
    }

    [Fact]
    public void WeddingChainMarriesThePartner()
    {
        GamePlayer player = StartOnField();

        // A single command runs a chain: CH05_010 leads into CH05_011 and CH05_012 and ends in
        // sleep, leaving partner 9 and flags 1729 and 33 set.
        string output = PlayThrough(player, null, "event CH05_010 0 0 9 0 0 1");

        Assert.Contains("log Event start: CH05_011", output);
        Assert.Contains("log Event start: CH05_012", output);
        Assert.Contains("log Sleeping", output);
        Assert.True(Flag(1729));
        Assert.True(Flag(33));
        Assert.Equal(9, EventManager.GetInstance().GetPartnerID());
    }

    [Fact]
    public void StaffRollThenHomeAndSleep()
    {
        GamePlayer player = StartOnField();

        string output = PlayThrough(player, null, "event CH04_012");

        Assert.Contains("text Credits", output);
        Assert.Contains("log Map 8", output);
        Assert.Contains("log Sleeping", output);
    }

    [Fact]
    public void DebugJumpStartsTheNamedEventWithItsArguments()
    {
        GamePlayer player = StartOnField();

        // The arguments after the name travel with the jump. As the assertions show, 3 picks
        // CH01_003, and flag 1600 ends at value 4.
        string output = player.Execute("event Debug_CH01 3 0 1600 4 0 1") + PlayThrough(player);

        Assert.Contains("log ### Debug_Start::CH01_003", output);
        Assert.Contains("log Event start: CH01_003", output);
        Assert.Contains("text TalkMessage: The shipping box takes your crops every evening.", output);
        Assert.Equal(4, EventManager.GetInstance().GetFlagValue(1600));
    }

    [Fact]
    public void UnknownEventIsReportedAndTheGameGoesOn()
    {
        GamePlayer player = StartOnField();

        Assert.Contains("log Warning: Unknown event script: NoSuchEvent", player.Execute("event NoSuchEvent"));
        // The warning does not stop the game, because a known event still plays right after it.
        Assert.Contains("text TalkMessage", player.Execute("event CH01_003"));
    }

    [Fact]
    public void ChainToAMissingScriptEndsOnTheField()
    {
        GamePlayer player = StartOnField();
        EventManager.GetInstance().SetFlag(1903);

        // The jump names CH01_002, which has no script. The warning is logged and the game still
        // comes back to the field.
        string output = player.Execute("event Debug_CH01 2") + PlayThrough(player);

        Assert.Contains("log Warning: Unknown event script: CH01_002", output);
        Assert.Contains("log field", output);
    }

    [Fact]
    public void BothAnswersOfTheTwoQuestionTalkRaiseTheFavor()
    {
        GamePlayer player = StartOnField();
        // The favor object is taken before the talk and read again after it. The two answers
        // together add 60.
        NpcParamData canon = SaveDataManager.GetInstance().GetSaveData().m_eventParamData.GetParam_byCharaId(17);
        int before = canon.m_havorable;

        // PlayThrough stops at each question's choice list, so one entry is clicked per question:
        // Item1 for the first and Item2 for the second.
        PlayThrough(player, null, "event C013_003");
        player.Execute("click Item1");
        PlayThrough(player);
        player.Execute("click Item2");
        Assert.Contains("log field", PlayThrough(player));

        Assert.Equal(before + 60, canon.m_havorable);
    }
}
