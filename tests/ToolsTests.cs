/*
 * Covers editor-side tools: the icon creator, road editing on WorldData and RoadData, building a
 * road outside play mode, resetting splines, deleting save files and the localization check. Road
 * edits run on a fresh WorldData whose Items, Tracks and Splines come from CityRoad. PrepareEditor
 * must run before the name lists TracksNames and ItemsNames are used.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ToolsTests
{
    [Fact]
    public void IconCreatorWritesOnePngAChild()
    {
        var home = Environment.GetEnvironmentVariable("HOME");
        var temp = Directory.CreateTempSubdirectory("icons-home-").FullName;
        // The Desktop folder is found under HOME, so pointing HOME at a temporary folder keeps the
        // icons there; finally restores it.
        Environment.SetEnvironmentVariable("HOME", temp);
        Directory.CreateDirectory(Path.Combine(temp, "Desktop"));
        try
        {
            Program.Start(temp, "Icons");
            Program.Run("gui Create Icons");
            Program.Run("wait 0.2");
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), Application.productName, "Icons");
            // There is one PNG per car, named "Car" plus its code; the names are sorted because
            // GetFiles gives no fixed order.
            Assert.Equal(new[] { "CarCityCar.png", "CarJeep.png", "CarTaxi.png" }, Array.ConvertAll(Directory.GetFiles(folder), Path.GetFileName).Order());
        }
        finally { Environment.SetEnvironmentVariable("HOME", home); }
    }

    [Fact]
    public void RoadIsMirroredFlippedAndPasted()
    {
        new Play();
        var world = ScriptableObject.CreateInstance<WorldData>();
        var source = Parameters.GetWorld(WorldType.CityRoad);
        world.Items = source.Items;
        world.Tracks = source.Tracks;
        world.Splines = source.Splines;
        world.Roads.Add(new RoadData());
        world.Roads.Add(new RoadData());
        // PasteFull copies CityRoad's road 1 into the new road 0.
        world.Roads[0].PasteFull(source.Roads[1]);
        world.PrepareEditor();
        var names = world.TracksNames;
        var road = world.Roads[0];
        Assert.Equal("6|-27", road.TracksInfo(WorldType.CityRoad, 0));
        Assert.Equal("(F) 20 (S)", road.Info);
        // Mirror turns left into right and keeps PrefabIndex in step with the name list.
        foreach (var track in road.Tracks) track.Mirror(names);
        Assert.Equal(new[] { "Straight", "TurnLeft", "Straight", "TurnRight", "Straight_Crossing", "Straight" }, road.Tracks.ConvertAll(t => t.Prefab));
        Assert.Equal(Array.IndexOf(names, "TurnLeft"), road.Tracks[1].PrefabIndex);

        var corner = new TrackData(new[] { "CornerStart", "CornerEnd" }, world.ItemsNames);
        var corners = new RoadData();
        corners.Tracks.Add(corner);
        var info = corners.TracksInfo(WorldType.CityRoad, 0);
        // Flipping a corner swaps its start and end but leaves the summary the same.
        corner.Flip(new[] { "CornerStart", "CornerEnd" });
        Assert.Equal("CornerEnd", corner.Prefab);
        Assert.Equal(info, corners.TracksInfo(WorldType.CityRoad, 0));

        var lanes = road.Tracks[4];
        lanes.SetPrefab(Array.IndexOf(names, "Straight_Double"), names);
        Assert.Equal(2, lanes.ItemsCount);
        lanes.SetPrefabItem(1, Array.IndexOf(world.ItemsNames, "Vehicle"), world.ItemsNames);
        lanes.SetItemValue(1, 40);
        // Double tracks have 2 item slots; after Replace, what was set in slot 1 reads from slot
        // 0.
        lanes.Replace();
        Assert.Equal("Vehicle", lanes.GetItem(0));
        Assert.Equal(40, lanes.GetItemValue(0));
        Assert.True(TrackData.IsDouble(lanes.Prefab));
        road.RemoveTrack(5);
        road.Tracks[0].Count = 3;
        // Removing track 5 leaves five tracks, and the first counts 3: 3 + 1 + 1 + 1 + 1 = 7.
        Assert.Equal(7, road.TracksCount());

        // Paste copies the tracks, so changing the source's Count afterwards leaves the copy at 3.
        world.Roads[1].Paste(road);
        road.Tracks[0].Count = 1;
        Assert.Equal(3, world.Roads[1].Tracks[0].Count);
        Assert.Equal("Vehicle", world.Roads[1].Tracks[4].GetItem(0));
        // PasteCamera changes only the camera part, which shows in Info.
        world.Roads[1].PasteCamera(source.Roads[2]);
        Assert.Equal("(N) 0 (M)", world.Roads[1].Info);
    }

    [Fact]
    public void RoadBuiltOutsidePlayModeRecordsItsPiecesAndIsCleared()
    {
        new Play();
        var world = Parameters.GetWorld(WorldType.OffRoad);
        world.PrepareEditor();
        // Quitting play mode makes Road.Create record each built object in its track's Selection.
        Host.Quit();
        var folder = new GameObject("Folder").transform;
        Road.Create(null, world, 0, folder, null);
        Assert.Equal(8, folder.childCount);
        var crossing = world.Roads[0].Tracks[4];
        Assert.Equal("Track_Straight_Crossing", crossing.Selection[0].name);
        // Track 4's object is the folder's sixth child.
        Assert.Same(folder.GetChild(5).gameObject, crossing.Selection[0]);
        Road.ClearTracks(folder);
        Assert.Equal(0, folder.childCount);
    }

    [Fact]
    public void SplinesAreResetAndFilesDeleted()
    {
        var play = new Play();
        play.StartLevel(Worlds.City, 1);
        play.FinishLevel();
        var turn = Parameters.GetWorld(WorldType.CityRoad).GetSpline("Ride_TurnLeft");
        // A finished level has moved the spline; ResetSpline puts it back at the origin with no
        // rotation.
        Assert.NotEqual(Vector3.zero, turn.transform.position);
        Game.ResetSpline();
        Assert.Equal(Vector3.zero, turn.transform.position);
        Assert.Equal(Quaternion.identity, turn.transform.rotation);

        Program.Run("pause");
        Assert.NotEmpty(Directory.GetFiles(play.DataPath));
        // DeleteFiles works on mPathLoad, so it is pointed at the data folder first.
        Data.mPathLoad = Application.persistentDataPath;
        Data.DeleteFiles();
        Assert.Empty(Directory.GetFiles(play.DataPath));
    }

    [Fact]
    public void LocalizationTestFindsNoUnsetKeyAndSignsCoverEveryLanguage()
    {
        new Play();
        Localization.Test();
        // Empty, the enum's zero value, is no text: every language reports it, and nothing else.
        Assert.Equal(5, Debug.History.FindAll(line => line.Contains("localization not found")).Count);
        Assert.Contains("Polish - localization not found: Empty", Debug.History);
        // The check also reports an English text without a '.'.
        Assert.Contains("English not found '.' in: TutorialTapTurn", Debug.History);
        Localization.GetSigns();
        var signs = Debug.History[Debug.History.Count - 1];
        // GetSigns logs, as its last line, the characters used across languages; this checks
        // letters from several of them.
        foreach (var c in "ąłśżßüé¿") Assert.Contains(c, signs);
    }
}
