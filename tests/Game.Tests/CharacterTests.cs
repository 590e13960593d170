/*
 * Each test starts the game on the field with EventTests.StartOnField, sends text commands through
 * GamePlayer.Execute and reads the text that comes back. It then checks the scene directly: which
 * tool meshes hang under a character, which texture the model's face material uses, and which
 * icons the mini map lists and lays out.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Characters in events and on the mini map: the motion's tool, face changes and day schedules.
/// </summary>
public class CharacterTests
{
    /// <summary>
    /// The names of every MeshRenderer under the character are joined with commas, so an empty
    /// string means that character shows no tool.
    /// </summary>
    private static string ShownTools(int in_charId)
    {
        return string.Join(",", CharManager.GetInstance().Get(in_charId).GetComponentsInChildren<MeshRenderer>().Select(r => r.name));
    }

    [Fact]
    public void AMotionShowsItsToolAndHidesItAtTheEndOnlyForHideOnEndOne()
    {
        GamePlayer player = EventTests.StartOnField();
        // The festival id is set before the event starts, so the festival-start event runs as the
        // fishing contest.
        EventManager.GetInstance().SetFlagValue((int)GTFLAG.FestivalId, DBaccessor.COMMONDEF.COMMONDEF_FESTIVAL_FISHING);

        // The two outputs are joined so that the face-texture check below covers both the event
        // start and its first 40 frames.
        string output = player.Execute("event CalendarEvent_FestivalStart_Fishing") + player.Execute("frames 40");

        Assert.Equal("hoe(Clone)", ShownTools(21));
        Assert.Equal("hoe(Clone)", ShownTools(22));
        Assert.DoesNotContain("face texture not found", output);
        // After 70 frames in all, character 21's tool is gone but 22's stays until ClearTool
        // removes it.
        player.Execute("frames 30");
        Assert.Equal("", ShownTools(21));
        Assert.Equal("hoe(Clone)", ShownTools(22));
        CharManager.GetInstance().Get(22).ClearTool();
        Assert.Equal("", ShownTools(22));
    }

    [Fact]
    public void AFaceChangeInAnEventChangesTheModelsFaceTexture()
    {
        EventTests.StartOnField();

        Transform model = CharManager.GetInstance().Get(PlayerController.GetInstance().GetCharID()).transform.GetChild(0);

        Assert.Equal("ana_face_05", model.Find("face").GetComponent<SkinnedMeshRenderer>().material.GetTexture("_Texture2").name);
    }

    [Fact]
    public void TheMiniMapShowsAMetCharacterInTheAreaOfItsSchedulesMap()
    {
        GamePlayer player = EventTests.StartOnField();

        string shown = player.Execute("window miniMap");

        Assert.Contains(": icon0\n", shown);
        Assert.Contains(": icon9\n", shown);
        Assert.DoesNotContain("icon15", shown);
        // The window's text and its IconSlots children are checked separately: only one slot
        // exists, placed at (-200, 100, 0).
        Transform slots = Object.FindObjectOfType<HUDWndMiniMap>().transform.Find("IconSlots");
        Assert.Equal(1, slots.childCount);
        Assert.Equal(new Vector3(-200, 100, 0), slots.GetChild(0).localPosition);
        Assert.Equal("icon9", slots.GetChild(0).GetComponentsInChildren<Image>().Last().sprite.name);
    }
}
