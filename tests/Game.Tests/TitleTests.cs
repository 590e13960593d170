/*
 * Checks the title menu's buttons and focus with and without a save file in the fresh save folder.
 * A save in slot 2 is enough for LoadGame to appear and take the first focus; Return logs the
 * choice made.
 */
using System.IO;
using Xunit;

public class TitleTests
{
    [Fact]
    public void NewGameIsTheOnlyChoiceWithoutASave()
    {
        GamePlayer player = TestGame.Start();

        Assert.True(GamePlayer.Screen().ContainsKey("button NewGame"));
        Assert.False(GamePlayer.Screen().ContainsKey("button LoadGame"));
        Assert.Equal("NewGame", TestGame.Focus());

        // With NewGame the only button, DownArrow leaves the focus where it is.
        player.Execute("key DownArrow");
        Assert.Equal("NewGame", TestGame.Focus());

        string output = player.Execute("key Return");
        Assert.Contains("log Title: newGame", output);
        Assert.False(GamePlayer.Screen().ContainsKey("button NewGame"));
    }

    [Fact]
    public void LoadGameTakesTheFocusWhenASaveExists()
    {
        // An empty JSON object is enough for the slot to count as a save.
        GamePlayer player = TestGame.Start(dir => File.WriteAllText(Path.Combine(dir, "save2.json"), "{}"));

        Assert.True(GamePlayer.Screen().ContainsKey("button LoadGame"));
        Assert.Equal("LoadGame", TestGame.Focus());

        // Focus moves between the two buttons, with LoadGame above NewGame.
        player.Execute("key DownArrow");
        Assert.Equal("NewGame", TestGame.Focus());
        player.Execute("key UpArrow");
        Assert.Equal("LoadGame", TestGame.Focus());

        Assert.Contains("log Title: loadGame", player.Execute("key Return"));
    }
}
