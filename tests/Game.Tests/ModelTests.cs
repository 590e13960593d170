/*
 * Checks how starting the game and creating a character build its model: tool prefabs loaded at
 * boot, tools attached under the model, materials and faces taken from the anime data, dialog
 * layout, and schedule copies. CreateAna starts a fresh game and builds character 3; StartLogging
 * does the same while collecting Unity log messages. Tests that need a missing file swap a row in
 * the loaded table data and put it back in finally, so later tests see the shipped rows.
 */
using System.Collections.Generic;
using DBaccessor;
using ModelRender;
using UnityEngine;
using Xunit;

/// <summary>
/// Tools and character models: the sample rows of AnimeSetName, CharDefine and CharAnimeData,
/// the tool prefabs in Resources/Prefabs/Tool and the model bundle StreamingAssets/chara.
/// </summary>
public class ModelTests
{
    /// <summary>
    /// Character definition ID of the sample character most tests build.
    /// </summary>
    private const int ANA = 3;

    private static CharData CreateAna()
    {
        TestGame.Start();
        return CharManager.GetInstance().CreateCharData(ANA, 0);
    }

    /// <summary>
    /// The handler is attached before the start so boot-time load messages are caught, and removed
    /// afterwards so later logging does not add to this list.
    /// </summary>
    private static List<string> StartLogging()
    {
        List<string> log = new List<string>();
        Application.LogCallback onLog = (text, stack, type) => log.Add(text);
        Application.logMessageReceived += onLog;
        TestGame.Start();
        CharManager.GetInstance().CreateCharData(ANA, 0);
        Application.logMessageReceived -= onLog;
        return log;
    }

    [Fact]
    public void TheBootLoadsTheToolsUpToTheFirstMissingPrefab()
    {
        List<string> log = StartLogging();
        Assert.DoesNotContain(log, line => line.Contains("tool file load error"));
        // Each loaded tool is keyed by its row number, 1 through 5 with the shipped rows.
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, CharManager.GetInstance().CreateCharData(ANA, 0).m_tools.Keys);

        // The test's own rows 4 and 5 name prefabs that are not there.
        Dictionary<int, ANIMESETNAME> rows = TestGame.Rows(g_db.AnimeSetName);
        // The shipped rows are kept so finally can put them back into the same dictionary.
        ANIMESETNAME sickle = rows[4], hammer = rows[5];
        rows[4] = new ANIMESETNAME { toolName = "missing4" };
        rows[5] = new ANIMESETNAME { toolName = "missing5" };
        try
        {
            // Boot runs again so the tools load from the changed rows.
            log = StartLogging();
            Assert.Contains("tool file load error [ Prefabs/Tool/missing4 ]", log);
            // Loading stops at row 4: only its error is logged, row 5 is not tried, and the
            // character gets tools 1 to 3.
            Assert.DoesNotContain("tool file load error [ Prefabs/Tool/missing5 ]", log);
            Dictionary<int, ToolData> tools = CharManager.GetInstance().CreateCharData(ANA, 0).m_tools;
            Assert.Equal(new[] { 1, 2, 3 }, tools.Keys);
            Assert.Equal("axe", tools[2].m_name);
        }
        finally
        {
            rows[4] = sickle;
            rows[5] = hammer;
        }
    }

    [Fact]
    public void ACharacterGetsItsToolsPlacedTexturedAndHidden()
    {
        CharData ana = CreateAna();
        GameObject hoe = ana.m_tools[1].m_tool;

        // Each tool is its own instance, parented under the model, placed, scaled and rotated from
        // its row, and starts inactive; tool 1 is the hoe.
        Assert.Same(ana.m_model.transform, hoe.transform.parent);
        Assert.NotSame(hoe, ana.m_tools[3].m_tool);
        Assert.Equal(new Vector3(0.1f, 0.2f, 0.3f), hoe.transform.localPosition);
        Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), hoe.transform.localScale);
        // Unity's Quaternion == allows a small tolerance, where Assert.Equal would compare
        // components exactly.
        Assert.True(Quaternion.Euler(0, 90, 0) == hoe.transform.localRotation);
        Assert.False(hoe.activeSelf);
        // m_texture holds the tool's textures by index; index 3 is hoe_03.
        Assert.Equal("hoe_03", ana.m_tools[1].m_texture[3].name);
    }

    [Fact]
    public void AToolWithoutAModelIsNotAttached()
    {
        TestGame.Start();
        // A CharData with no model gets no tools, and the result is an empty collection rather
        // than null.
        Assert.Empty(AnimationManager.attachTools(new CharData()));
    }

    [Fact]
    public void OnlyHideOnEndOneHidesTheTool()
    {
        TestGame.Start();
        // Of the values 0, 1 and 2 only 1 reports hiding the tool at the end.
        Assert.True(AnimationManager.isHideOnEnd(1));
        Assert.False(AnimationManager.isHideOnEnd(2));
        Assert.False(AnimationManager.isHideOnEnd(0));
    }

    [Fact]
    public void ACharacterModelIsBuiltFromItsAnimeData()
    {
        CharData ana = CreateAna();
        Transform model = ana.m_model.transform;
        // Each part is found by child name under the model and has its own material.
        Material body = model.Find("body").GetComponent<SkinnedMeshRenderer>().material;
        Material face = model.Find("face").GetComponent<SkinnedMeshRenderer>().material;
        Material hat = model.Find("hat").GetComponent<SkinnedMeshRenderer>().material;

        Assert.Equal("ana_body", body.mainTexture.name);
        Assert.Equal("Unlit/Texture", body.shader.name);
        Assert.Equal("ana_face", face.mainTexture.name);
        // _Texture2 is the slot that face changes write; before any setFace it holds ana_face_00.
        Assert.Equal("ana_face_00", face.GetTexture("_Texture2").name);
        Assert.Equal("Unlit/Transparent", hat.shader.name);
        // The model is lowered 20 units, keeps unit scale and has root motion off, so animation
        // does not move its transform.
        Assert.Equal(new Vector3(0, -20, 0), model.localPosition);
        Assert.Equal(Vector3.one, model.localScale);
        Assert.False(ana.m_model.GetComponent<Animator>().applyRootMotion);
        Assert.False(ana.m_accessor.isPlayer() || ana.m_accessor.isAnimal());
    }

    [Fact]
    public void TheFaceChangesOnlyToAnotherExpressionWithATexture()
    {
        // The test's own row leaves face 3 (ANGRY) without a file.
        CHARANIMEDATA_EMOTIONTEX[] files = g_db.CharAnimeData[0].emotiontex;
        // The original entry is kept so finally can restore it; otherwise the shared table would
        // keep the blank name for later tests.
        CHARANIMEDATA_EMOTIONTEX angry = files[3];
        files[3].file = "";
        try
        {
            CharData ana = CreateAna();
            Material face = ana.m_model.transform.Find("face").GetComponent<SkinnedMeshRenderer>().material;

            // setFace reports whether the face texture changed: NORMAL is already shown so it
            // returns false, SMILE switches to ana_face_02 and returns true, and SMILE again
            // returns false.
            Assert.False(ana.m_accessor.setFace(ana.m_model, FaceEnum.NORMAL));
            Assert.True(ana.m_accessor.setFace(ana.m_model, FaceEnum.SMILE));
            Assert.Equal("ana_face_02", face.GetTexture("_Texture2").name);
            Assert.False(ana.m_accessor.setFace(ana.m_model, FaceEnum.SMILE));
            // ANGRY has no file here, so the call returns false and the smile texture stays.
            Assert.False(ana.m_accessor.setFace(ana.m_model, FaceEnum.ANGRY));
            Assert.Equal("ana_face_02", face.GetTexture("_Texture2").name);
        }
        finally
        {
            files[3] = angry;
        }
    }

    [Fact]
    public void ThePlayerGirlAndTheDogHaveTheirOwnDefinitions()
    {
        TestGame.Start();
        // The third argument selects the player definition for ID 1, which uses anime data 1 and
        // refuses face changes; without it ID 1 uses anime data 0, and ID 4 is an animal.
        CharData girl = CharManager.GetInstance().CreateCharData(1, 0, true);
        Assert.Equal(1, girl.m_accessor.GetCharAnimeDataID());
        Assert.True(girl.m_accessor.isPlayer());
        Assert.False(girl.m_accessor.setFace(girl.m_model, FaceEnum.SMILE));
        Assert.Equal(0, CharManager.GetInstance().CreateCharData(1, 0).m_accessor.GetCharAnimeDataID());
        Assert.True(CharManager.GetInstance().CreateCharData(4, 0).m_accessor.isAnimal());
    }

    [Fact]
    public void WithADialogTheModelAndWindowFollowTheScreen()
    {
        CharData ana = CreateAna();
        GameObject window = new GameObject("window");
        window.transform.localPosition = new Vector3(7, 0, 8);
        // The window is set up under a 2560 by 1080 screen and the model placed after switching
        // back to 1920 by 1080; the expected values below depend on that order.
        Screen.SetResolution(2560, 1080, true);
        ana.m_accessor.SetupWindow(window);
        Screen.SetResolution(1920, 1080, true);
        ana.m_accessor.setUpPosition(ana.m_model, DialogSetting.ON);

        // The window keeps its x and z; only its y and scale change.
        Assert.Equal(new Vector3(7, -190, 8), window.transform.localPosition);
        Assert.Equal(0.9f, window.transform.localScale.x, 4);
        // With DialogSetting.ON the model moves to (5, -15) and is scaled by 1.5.
        Assert.Equal(new Vector3(5, -15, 0), ana.m_model.transform.localPosition);
        Assert.Equal(1.5f, ana.m_model.transform.localScale.x);
        // The offsets come from the character's data; the sprite offset is looked up by index 1.
        Assert.Equal(new Vector3(3, 4, 0), ana.m_accessor.getOffset());
        Assert.Equal(new Vector3(1, 2, 3), ana.m_accessor.getAttachModelOffset());
        Assert.Equal(new Vector3(5, 6, 7), ana.m_accessor.getAttachSpriteOffset(1));
    }

    [Fact]
    public void SchedulesCloneIntoIndependentCopies()
    {
        CharSchedulePointMove point = new CharSchedulePointMove { pos = new FVec2(1, 2), speed = 3 };
        // The copy gets its own position, so changing its x leaves the source at 1, while plain
        // values such as speed carry over.
        CharSchedulePointMove pointCopy = point.Clone();
        pointCopy.pos.x = 9;
        Assert.Equal(1, point.pos.x);
        Assert.Equal(3, pointCopy.speed);
        // A null position stays null in the copy.
        Assert.Null(new CharScheduleWander().Clone().pos);
        Assert.Equal(2, new CharScheduleRandMove { cellMax = 2 }.Clone().cellMax);
        Assert.Equal(new Vector2(4, 5), new CharScheduleStand { pos = new Vector2(4, 5) }.Clone().pos);
    }
}
