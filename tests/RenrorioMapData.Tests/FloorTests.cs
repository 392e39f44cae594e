/*
 * Tests for Floor covering saving and reloading, reading an older XML layout, toggling triggers
 * and gates, finding and removing things, collision lookups, the tile selector floor and script
 * creation. Each test gets its own temporary directory: the constructor points the static
 * Floor.FloorDataPath at it and Dispose deletes it. Because every test shares that static, the
 * assembly attribute turns off parallel runs. Loaded objects are always new instances, so they are
 * compared through D, which builds a string from the type name and the public field and property
 * values.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Renrorio.MapData;
using Xunit;
using static Renrorio.MapData.CollisionTypes;
using static Renrorio.MapData.FloorBackgroundLayers;
using static Renrorio.MapData.GateGroups;

// Floor.FloorDataPath is static: run tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FloorTests : IDisposable
{
    /// <summary>
    /// The assignment inside the argument runs first, so the static path is set before the
    /// directory is created.
    /// </summary>
    public FloorTests() => Directory.CreateDirectory(Floor.FloorDataPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));

    /// <summary>
    /// The delete is recursive, so files saved or written by a test are removed with the directory.
    /// </summary>
    public void Dispose() => Directory.Delete(Floor.FloorDataPath, true);

    static MapGridPosition P(int x, int y) => new MapGridPosition(x, y);
    static TileIndex T(int x, int y) => new TileIndex(x, y);
    static Floor NewFloor() => new Floor("Sheet", 3, 3, T(4, 5));

    // Type and public values, to compare loaded objects.
    static string D(object o) => o.GetType().Name + string.Join("|", o.GetType().GetFields().Select(f => f.GetValue(o))
        .Concat(o.GetType().GetProperties().Select(p => p.GetValue(o))));

    [Fact]
    public void NewFloorIsSavedAndReadBackUnchanged()
    {
        // Every value set here is compared after loading through Props, so each must survive the
        // file unchanged.
        var f = new Floor("Sheet", 3, 2, T(4, 5)) { BaseLayerTile = T(2, 3), BaseLayerScrollLock = true,
            BaseLayerAutoScrollSpeed = new Vector2(1.5f, -0.25f), PlayerStartPosition = P(2, 1), BGM = Songs.Glade, FullName = "F" };
        f.SetTile(FloorLayer, P(1, 1), T(7, 8));
        f.SetTile(SkyLayer, P(2, 0), T(3, 3));
        f.SetCollision(P(0, 1), Wall);
        f.SetCollision(P(2, 1), GateTrench);
        f.AddThing(new SpawnerDefinition(CreatureTypes.Bat, 5, 30, default) { GridPosition = P(1, 0), TileIndex = T(1, 9) });
        f.AddOrToggleTrigger(new TriggerDefinition(Red, T(1, 2)) { GridPosition = P(0, 1) });
        f.AddOrToggleGate(new GateDefinition(Red, T(2, 2)) { GridPosition = P(1, 1), CollisionType = GatePassable });
        f.AddThing(new PickupItemDefinition(VisibleItemTypes.HealthPotion, P(2, 0), 25));
        f.AddThing(new DecorationDefinition { Frames = 4, AnimationSpeed = AnimationSpeeds.Fast });
        f.AddThing(new ShopDefinition { GridPosition = P(2, 1) });
        f.AddThing(new ExitDefinition { GridPosition = P(1, 0), ExitToFloorName = "Next" });
        // The Blue script is requested with no Blue trigger or gate on the floor, so the saved
        // scripts include it anyway.
        var s = f.GetScript(Blue);
        (s.ActivatedSong, s.ActivatedSoundEffect, s.ActivatedTutorial, s.StorySequence) =
            (Songs.Quest, ScriptSoundEffects.Trap, TutorialToolTips.PressToDispel, new StorySequence());
        foreach (var pt in new[] { Portraits.Tank, Portraits.Bomber })
            s.StorySequence.Pages.Add(new StorySequence.Page { Portrait = pt, Text = "Hi " + pt });

        // The file name is relative to FloorDataPath, so the file lands in this test's temporary
        // directory.
        f.SaveToFile("a");
        var g = Floor.FromFile("a");

        // Tuples compare member by member, so one assertion covers all the scalar properties.
        object Props(Floor x) => (x.TileSheetName, x.GridWidth, x.GridHeight, x.BaseLayerTile, x.BaseLayerScrollLock,
            x.BaseLayerAutoScrollSpeed, x.PlayerStartPosition, x.BGM, x.FullName);
        Assert.Equal(Props(f), Props(g));
        Assert.Equal(f.FloorLayer, g.FloorLayer);
        Assert.Equal(f.SkyLayer, g.SkyLayer);
        Assert.Equal(f.GetCollisionMap(), g.GetCollisionMap());
        // The sequences are compared in order, so loading must keep both the things and their
        // order.
        Assert.Equal(f.GetThings().Select(D), g.GetThings().Select(D));
        Assert.Equal(f.GetScripts().Select(D), g.GetScripts().Select(D));
        Assert.Equal(s.StorySequence.Pages.Select(D), g.GetScript(Blue).StorySequence.Pages.Select(D));
        // An unknown name returns null instead of throwing.
        Assert.Null(Floor.FromFile("missing"));
    }

    [Fact]
    public void OldFormatFloorIsLoaded()
    {
        // FromFile("old") reads old.floor.xml, so this file is loaded through the older layout.
        // TileMap and CollisionMap list cells with x changing fastest. In the 2x2 map,
        // "1,2;3,4;5,6;7,8" fills (0,0), (1,0), (0,1) and (1,1), and "0120" gives (1,0) Wall and
        // (0,1) Trench.
        File.WriteAllText(Path.Combine(Floor.FloorDataPath, "old.floor.xml"),
            "<?xml version='1.0'?><Floor><Renrorio.Data.Floor TileSheet='Old' Width='2' Height='2' BGM='Quest'>" +
            "<TileMap>1,2;3,4;5,6;7,8</TileMap><CollisionMap>0120</CollisionMap><MonsterSpawners>" +
            "<Renrorio.Data.SpawnerDefinition GridPosition='1,0' MonsterType='Moblin' TotalMonsters='3' SpawnInterval='40' TileIndex='7,7'/>" +
            "</MonsterSpawners><GateGroupItems><Renrorio.Data.TriggerDefinition GridPosition='0,1' TileIndex='1,1' GateGroup='Green'/>" +
            "<Renrorio.Data.GateDefinition GridPosition='1,1' TileIndex='2,2' GateGroup='Yellow'/></GateGroupItems>" +
            "<PlayerStartPosition GridPosition='1,1'/><MerchantPosition GridPosition='1,0'/><ExitPosition GridPosition='0,1'/>" +
            "<VisibleItems><Item ItemType='Gold' Value='10' GridPosition='1,1'/></VisibleItems>" +
            "<DialogScripts><Script GateGroup='Green' Script='TheresAStoreHere'/></DialogScripts></Renrorio.Data.Floor></Floor>");

        var f = Floor.FromFile("old");

        Assert.Equal(("Old", Songs.Quest, P(1, 1)), (f.TileSheetName, f.BGM, f.PlayerStartPosition));
        Assert.Equal(new[,] { { T(1, 2), T(5, 6) }, { T(3, 4), T(7, 8) } }, f.FloorLayer); // [x, y]
        // The old layout has no sky layer, and every sky tile comes back as T(0,15).
        Assert.All(f.SkyLayer.Cast<TileIndex>(), t => Assert.Equal(T(0, 15), t));
        Assert.Equal(new[,] { { Passable, Trench }, { Wall, Passable } }, f.GetCollisionMap()); // [x, y]
        // The expected order is spawners, then triggers and gates, then merchant as shop, exit,
        // and items as pickups. MonsterType Moblin loads as CreatureTypes.Zombie.
        Assert.Equal(new ThingDefinition[] {
            new SpawnerDefinition(CreatureTypes.Zombie, 3, 40, default) { GridPosition = P(1, 0), TileIndex = T(7, 7) },
            new TriggerDefinition(Green, T(1, 1)) { GridPosition = P(0, 1) },
            new GateDefinition(Yellow, T(2, 2)) { GridPosition = P(1, 1) },
            new ShopDefinition { GridPosition = P(1, 0) }, new ExitDefinition { GridPosition = P(0, 1) },
            new PickupItemDefinition(VisibleItemTypes.Gold, P(1, 1), 10) }.Select(D), f.GetThings().Select(D));
        // A script is created for each gate group used by a trigger or gate, in the order the
        // items appear.
        Assert.Equal(new[] { Green, Yellow }, f.GetScripts().Select(s => s.GateGroup));
        Assert.Equal(DialogScripts.TheresAStoreHere, Assert.Single(f.DialogSequences).Value);
    }

    [Fact]
    public void TriggersAndGatesToggle()
    {
        var f = NewFloor();
        TriggerDefinition Trigger(GateGroups g) => new TriggerDefinition(g) { GridPosition = P(1, 1) };
        GateDefinition Gate(GateGroups g) => new GateDefinition(g) { GridPosition = P(1, 1) };

        var trigger = Trigger(Red);
        f.AddOrToggleTrigger(trigger);
        Assert.Equal(Red, Assert.Single(f.GetScripts()).GateGroup);
        // A trigger at a spot that already holds one removes it, whatever its group, and adds
        // nothing.
        f.AddOrToggleTrigger(Trigger(Blue)); // any trigger there is removed
        f.AddOrToggleTrigger(trigger);
        // A gate of the same group as the trigger at its spot removes that trigger and is not
        // added.
        f.AddOrToggleGate(Gate(Red)); // same group: the trigger is removed instead
        Assert.Empty(f.GetThings());

        f.AddOrToggleTrigger(trigger);
        var gate = Gate(Blue);
        // A gate of another group is added next to the trigger, and the list keeps the order of
        // adding.
        f.AddOrToggleGate(gate); // other group: added
        Assert.Equal(new ThingDefinition[] { trigger, gate }, f.GetThings());
    }

    [Fact]
    public void ThingsAreFoundAndRemovedByExactTypeAndPlace()
    {
        var f = NewFloor();
        var spawner = new SpawnerDefinition { GridPosition = P(1, 1) };
        var deco = new DecorationDefinition { GridPosition = P(1, 1) };
        var gate = new GateDefinition(Red) { GridPosition = P(2, 0) };
        Array.ForEach(new ThingDefinition[] { spawner, deco, gate }, f.AddThing);
        Assert.Same(spawner, f.GetSpawnerAt(P(1, 1)));
        Assert.Same(deco, f.GetDecorationAt(P(1, 1)));
        Assert.Same(gate, f.GetGateAt(P(2, 0)));
        Assert.Null(f.GetGateAt(P(1, 1)));
        // The match is on the exact type, so the base type finds nothing. At (1,1) there is no
        // gate, so that call also returns false.
        Assert.False(f.RemoveThingAt(P(1, 1), typeof(ThingDefinition))); // subclasses do not match
        Assert.False(f.RemoveThingAt(P(1, 1), typeof(GateDefinition)));
        // Only the spawner goes, and the decoration at the same spot stays.
        Assert.True(f.RemoveThingAt(P(1, 1), typeof(SpawnerDefinition)));
        Assert.Equal(new ThingDefinition[] { deco, gate }, f.GetThings());
    }

    [Fact]
    public void CollisionsAreReadSetAndChecked()
    {
        var f = NewFloor();
        // On the 3x3 floor valid indexes are 0 to 2, so each of these positions is outside and
        // reads as Wall.
        Assert.All(new[] { P(-1, 0), P(0, -1), P(3, 0), P(0, 3) }, p => Assert.Equal(Wall, f.GetCollision(p)));
        CollisionEventArgs e = null;
        f.CollisionChanged += (_, a) => e = a;
        f.SetCollision(P(2, 0), Trench);
        Assert.Equal((P(2, 0), Trench, Trench), (e.FloorPosition, e.CollisionType, f.GetCollision(P(2, 0))));

        // Cells are 16 pixels wide, so a 16x16 rectangle at (8,8) overlaps cells (0,0) to (1,1)
        // and hits the wall at (1,1).
        f.SetCollision(P(1, 1), Wall);
        (MapGridPosition, bool, bool) Check(int x, int y) =>
            (f.CheckWallCollision(new Rectangle(x, y, 16, 16), out bool w, out bool t), w, t);
        Assert.Equal((P(1, 1), true, false), Check(8, 8));
        // A rectangle at x 24 spans x 24 to 39, which is columns 1 and 2, and it finds the Trench
        // at (2,0).
        Assert.Equal((P(2, 0), false, true), Check(24, 0)); // last column read from the map
        Assert.Equal((MapGridPosition.Empty, false, false), Check(24, 32)); // last row too
        // A rectangle at x 40 reaches column 3, which is off the floor. It reports a wall but
        // returns Empty as the position.
        Assert.Equal((MapGridPosition.Empty, true, false), Check(40, 0)); // outside the floor

        // (32,48) divides evenly into cell (2,3), so only that cell is listed. (20,40) lies inside
        // cell (1,2), so the 2x2 block from there is listed. Cell (2,3) is off the 3x3 floor yet
        // is still returned.
        Assert.Equal(new[] { P(2, 3) }, f.TilesToCheckFromPoint(new Point(32, 48))); // tile corner
        Assert.Equal(new[] { P(1, 2), P(2, 2), P(1, 3), P(2, 3) }, f.TilesToCheckFromPoint(new Point(20, 40)));
    }

    [Fact]
    public void TileSelectorFloorShowsEachTileAtItsPosition()
    {
        // In a tile selector floor, each position (x,y) shows tile (x,y) of the sheet.
        var f = Floor.CreateTileSelectorFloor(3, 2, "Sheet");
        for (int x = 0; x < 3; x++)
            for (int y = 0; y < 2; y++)
                Assert.Equal(T(x, y), f.GetTile(FloorLayer, P(x, y)));
    }

    [Fact]
    public void GetScriptCreatesOnceAndReusesTheScript()
    {
        var f = NewFloor();
        // The first call creates the Olive script, and later calls return that same instance
        // instead of adding another.
        var s = f.GetScript(Olive);
        Assert.Same(s, f.GetScript(Olive));
        Assert.Equal(Olive, Assert.Single(f.GetScripts()).GateGroup);
    }
}
