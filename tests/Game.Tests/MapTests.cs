/*
 * Checks what loading map 16 into a freshly started game gives: cell attributes packed into one
 * word, runtime cell state, deep copies of the data set, texture loading by season and tag, cell
 * lookup, and the light-map parameters the renderer sets. Most tests go through EnterMap, which
 * starts the game, calls LoadMap and runs one frame before anything is asserted. Tests that depend
 * on the season or the clock set it after the start and before LoadMap or the next frame, since
 * the start resets the singletons that hold them.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Map data: the sample map 16 (Resources/Maps/16/mapdata.json) entered through MapManager.
/// </summary>
public class MapTests
{
    /// <summary>
    /// Returns the player so a test can run frames or read log output after entering the map; the
    /// overload below discards it.
    /// </summary>
    private static MapManager EnterMap(out GamePlayer out_player)
    {
        out_player = TestGame.Start();
        MapManager.GetInstance().LoadMap(16);
        // One frame after LoadMap lets that frame's updates happen before the caller looks at the
        // map.
        out_player.RunFrames(1);
        return MapManager.GetInstance();
    }

    private static MapManager EnterMap()
    {
        return EnterMap(out GamePlayer player);
    }

    [Fact]
    public void CellAttributesUnpackFromTheMapAndPackBack()
    {
        MapManager map = EnterMap();
        // Cell (1,0) carries arable, fishing and mine values together, so one cell shows that each
        // field unpacks separately from the same word.
        MapCellData cell = map.GetCell(new IVec2(1, 0));
        Assert.Equal(MapCellData.ArableType.SandyLand, cell.GetArable());
        Assert.Equal(MapCellData.FishingType.Level8, cell.GetFishing());
        Assert.Equal(MapCellData.MineType.Gallery, cell.GetMine());
        Assert.Equal(MapCellData.CollisionType.Square, map.GetCell(new IVec2(0, 0)).GetCollision());
        Assert.True(map.GetCell(new IVec2(2, 1)).IsFlipH());

        // The setters write back into m_attr, which the next assertion compares as a whole word.
        cell.SetFlipV(true);
        cell.SetMine(MapCellData.MineType.None);
        Assert.Equal(0x10B00u, cell.m_attr);
        // 0xA00 equals 5 << 9, so MakeAttr places the value at the arable shift and sets no other
        // bits.
        Assert.Equal(0xA00u, MapCellData.MakeAttr(5, MapCellData.CellAttr.ATTR_ARABLE_SHIFT));
        // Values are not masked: arable 16 spills into the fishing bits.
        cell.SetFishing(MapCellData.FishingType.None);
        // Fishing is cleared first, so any fishing bits set afterwards can only come from the
        // arable value 16.
        cell.SetArable((MapCellData.ArableType)16);
        Assert.Equal(MapCellData.FishingType.Level1, cell.GetFishing());
    }

    [Fact]
    public void CellStateIsKeptAtRuntimeAndResetClearsIt()
    {
        MapCellData cell = EnterMap().GetCell(new IVec2(2, 1));
        TreeGridData tree = new TreeGridData();
        // fence12 counts as a fence; switching to mountainCrop turns IsStateFence false, so the
        // check follows the current state only.
        cell.SetState(MapCellData.CellState.fence12);
        cell.SetTree(tree);
        Assert.True(cell.IsStateFence());
        cell.SetState(MapCellData.CellState.mountainCrop);
        Assert.False(cell.IsStateFence());

        // Reset clears the state and the event ID but keeps the tree reference and the m_nCell
        // values loaded from the map.
        cell.Reset();
        Assert.Equal(MapCellData.CellState.none, cell.GetState());
        Assert.Equal(0, cell.m_eventID);
        Assert.Same(tree, cell.GetTree());
        Assert.Equal(new[] { 1, 0, 4 }, cell.m_nCell);
    }

    [Fact]
    public void CloneCopiesTheDataAndSharesTheTextures()
    {
        MapDataSet set = EnterMap().m_mapDataSet;
        // The copy gets its own cell arrays and header, so writing cell 5 and the name in the copy
        // leaves the source at 1 and "opening".
        MapDataSet copy = set.Clone();
        copy.m_mapData.m_cellData[5].m_nCell[0] = 99;
        copy.m_mapData.m_header.m_name = "copy";

        Assert.Equal(1, set.m_mapData.m_cellData[5].m_nCell[0]);
        Assert.Equal("opening", set.m_mapData.m_header.m_name);
        // Values the test does not write, such as cell 5's event ID, come through the copy
        // unchanged.
        Assert.Equal(12, copy.m_mapData.m_cellData[5].m_eventID);
        // Textures are shared, not duplicated, so both sets return the same texture object.
        Assert.Same(set.GetChipTexture(), copy.GetChipTexture());
        Assert.Equal("chip_a.png", copy.m_chipSet.m_header.m_chipTextureFile);
        Assert.NotNull(copy.m_objSet.GetObjUID(9));
    }

    [Fact]
    public void EnteringAMapReadsItsFile()
    {
        MapManager map = EnterMap();
        // Map 16 is a 3 by 2 grid, giving 6 cells; its header holds a grid size of 2.
        Assert.Equal(16, map.GetMapID());
        Assert.True(MapManager.IsValid());
        Assert.Equal(3, map.GetSize().x);
        Assert.Equal(2, map.GetSize().y);
        Assert.Equal(2, map.m_mapDataSet.m_mapData.m_header.m_gridSize);
        Assert.Equal(6, map.m_mapDataSet.m_mapData.m_cellData.Length);
        Assert.Equal("obj_a.png", map.m_mapDataSet.m_objSet.m_header.m_objTextureFile);
    }

    [Fact]
    public void AMissingMapFileIsLoggedAndKeepsTheMap()
    {
        EnterMap(out GamePlayer player);
        // Loading map 99 fails; the error is logged in the next frame's output and map 16 stays
        // current.
        MapManager.GetInstance().LoadMap(99);
        Assert.Contains("log Error: map file load error [ Maps/99/mapdata ]", player.Execute("frames 1"));
        Assert.Equal(16, MapManager.GetInstance().GetMapID());
    }

    [Fact]
    public void EnteringAMapLoadsItsTexturesForTheSeason()
    {
        TestGame.Start();
        // The season is set before LoadMap, so the textures chosen at load, including the
        // lighting-map names checked below, are the autumn ones.
        GameTimeController.GetInstance().GetTime().m_season = HMtime.Season.Autumn;
        MapManager.GetInstance().LoadMap(16);
        MapDataSet set = MapManager.GetInstance().m_mapDataSet;

        Assert.Equal("chip_a", set.GetChipTexture().name);
        Assert.Equal("chipover1_2", set.GetChipPrebakeLightingMapTexture(1).name);
        Assert.Equal("objover_2", set.GetObjPrebakeLightingMapTexture().name);
        // The data set's getters return the objects the chip and object sets hold, and the
        // renderer's material uses the chip texture itself.
        Assert.Same(set.GetChipTexture(), set.m_chipSet.m_texture);
        Assert.Same(set.GetObjTexture(), set.m_objSet.m_texture);
        Assert.Same(set.GetChipTexture(), MapRenderer.GetInstance().m_material.mainTexture);
    }

    [Fact]
    public void ATagReplacesTheTextureNameAfterItsLastUnderscore()
    {
        MapDataSet set = EnterMap().m_mapDataSet;
        // Re-initialising with a tag replaces what follows the last underscore in each texture
        // name: chip_a becomes chip_night and obj_a becomes obj_night.
        set.Init("Maps/16", "night");
        Assert.Equal("chip_night", set.GetChipTexture().name);
        Assert.Equal("obj_night", set.GetObjTexture().name);
    }

    [Fact]
    public void EnteringAnotherMapReleasesTheTextures()
    {
        MapDataSet first = EnterMap().m_mapDataSet;
        // Loading even the same map again creates a new data set and leaves the old one's textures
        // null.
        MapManager.GetInstance().LoadMap(16);

        Assert.Null(first.GetChipTexture());
        Assert.Null(first.GetObjTexture());
        Assert.Null(first.GetObjPrebakeLightingMapTexture());
        Assert.NotSame(first, MapManager.GetInstance().m_mapDataSet);
        // The new set has no chip lighting-map texture at index 3.
        Assert.Null(MapManager.GetInstance().m_mapDataSet.GetChipPrebakeLightingMapTexture(3));
    }

    [Fact]
    public void CellsAndObjectsAreFoundForScripts()
    {
        MapManager map = EnterMap();
        Assert.Equal(12, map.GetCell(new IVec2(2, 1)).m_eventID);
        // Cell (3,0) lies past the map's width of 3, so lookup returns null.
        Assert.Null(map.GetCell(new IVec2(3, 0)));
        Assert.Equal(7, map.m_mapDataSet.m_objSet.GetObjUID(7).m_uid);
        // Objects are found by their UID value; 7 and 9 exist in this map and 8 does not.
        Assert.Null(map.m_mapDataSet.m_objSet.GetObjUID(8));
        // The numbers agree with 64-unit cells: cell (2,1) centers at (2*64+32, 1*64+32) = (160,
        // 96), and point (130, 64) floors to cell (2, 1).
        Assert.Equal(new Vector2(160, 96), MapRenderer.GetInstance().GetCellCenter(new IVec2(2, 1)));
        IVec2 cell = MapRenderer.GetInstance().GetCellPos(new Vector2(130, 64));
        Assert.Equal((2, 1), (cell.x, cell.y));
    }

    [Fact]
    public void AMapGridHoldsTwoValuesPerAxis()
    {
        // A new MapGrid already sizes its three arrays to two entries, one per axis.
        MapGrid grid = new MapGrid();
        Assert.Equal(2, grid.cell.Length);
        Assert.Equal(2, grid.isTarget.Length);
        Assert.Equal(2, grid.grid.Length);
    }

    [Fact]
    public void TheRendererPassesTheLightMapParametersEachFrame()
    {
        GamePlayer player = TestGame.Start();
        // The clock is set and the renderer moved before the frame runs, so the frame's material
        // update sees both.
        GameTimeController.GetInstance().SetTime(5, 30);
        MapManager.GetInstance().LoadMap(16);
        MapRenderer.GetInstance().transform.localPosition = new Vector3(100, 50, 0);
        player.RunFrames(1);
        Material material = MapRenderer.GetInstance().m_material;

        Assert.Equal(new Vector4(1f / 6, 0.25f, 0, 0), material.GetVector("_MapToPLM"));
        // _VertToMap is the renderer's local position negated: (100, 50) gives (-100, -50).
        Assert.Equal(new Vector4(-100, -50, 0, 0), material.GetVector("_VertToMap"));
        Assert.Equal(new Vector4(0, 0.5f, 0.5f, 0.5f), material.GetVector("_AdjUVPLM"));
        Assert.Equal(0.5f, material.GetFloat("_BlendRatio"));
        Assert.Equal(1f, material.GetFloat("_WeatherRatio"));

        // At 18:00 the adjustment and the full blend ratio of 1 match the minute-0 band in the
        // next test.
        GameTimeController.GetInstance().SetTime(18, 0);
        player.RunFrames(1);
        Assert.Equal(new Vector4(0, 0.5f, 0, 0.5f), material.GetVector("_AdjUVPLM"));
        Assert.Equal(1f, material.GetFloat("_BlendRatio"));
    }

    [Fact]
    public void TheLightMapBandsFollowTheMinuteOfTheDay()
    {
        TestGame.Start();
        (int minute, Vector4 adj, float ratio)[] bands = {
            (0, new Vector4(0, 0.5f, 0, 0.5f), 1), (540, new Vector4(0.5f, 0.5f, 0, 0), 0.5f),
            (870, new Vector4(0, 0, 0.5f, 0), 0.5f), (1050, new Vector4(0.5f, 0, 0, 0.5f), 0.5f) };
        // Each band is given in minutes since midnight and split into hours and minutes, e.g. 870
        // becomes 14:30.
        foreach (var band in bands)
        {
            GameTimeController.GetInstance().SetTime(band.minute / 60, band.minute % 60);
            // The parameters are created with the same arguments each time, so the time set just
            // above is the only input that changes between bands.
            PrebakeLightMapParams.timeBlendParams blend = PrebakeLightMapParams.create(0, 4).getTimeBlendParams();
            Assert.Equal(band.adj, blend.m_adjUVPLM);
            Assert.Equal(band.ratio, blend.m_blendRatio);
        }
        Assert.Equal(new Vector4(0.5f, 0.125f, 0, 0), PrebakeLightMapParams.create(0, 4).getMapToPLM());
    }
}
