/*
 * Checks that level progress survives a restart, and that the Data store keeps groups, keys and
 * multi-value entries through its encoded file. Writing follows a fixed order: Prepare, AddGroup,
 * then AddData or AddDataArray into the current group, then Save. Reading is Load or LoadFromText,
 * then SetGroup, then GetInt, GetBool or GetString by key and value index.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class ProgressTests
{
    [Fact]
    public void SavedProgressIsReadBackAtTheNextStart()
    {
        // City level 0 is done and level 1 was crashed once; spending a driving course here is
        // what the reload must keep.
        var play = Play.CrashOnSecondLevel();
        play.Click("DrivingCourseButton");
        Program.Run("pause");
        Assert.True(File.Exists(Path.Combine(play.DataPath, Player.FileName)));
        int score = Game.Player.Score;

        var next = new Play(play.DataPath);
        var city = Game.Player.GetWorld(WorldType.CityRoad);
        // Last 1 and Levels[0] record the cleared level, Tries[1] the crash, and courses read 4 -
        // 1 = 3 with one used.
        Assert.Equal(1, city.Last);
        Assert.True(city.Levels[0]);
        Assert.Equal(1, city.Tries[1]);
        Assert.Equal(score, Game.Player.Score);
        Assert.Equal(3, Game.Player.DrivingCourses);
        Assert.Equal(1, Game.Player.DrivingCoursesUsed);
        // Progress shows Last + 1 = 2 of 3.
        Assert.Equal("Progress: 2/3", Play.Text("Info"));
        next.Click("Item", Worlds.City);
        Assert.True(Host.Reachable(Host.FindButton("Button", 2)));
        // Level buttons are numbered from 1, so button 2 is the reached level 1 and button 3 stays
        // locked.
        Assert.False(Host.Reachable(Host.FindButton("Button", 3)));
        Assert.Equal("1", Play.Text("PlaysText", 2));
    }

    [Fact]
    public void GroupsAndKeysSurviveTheEncodedFile()
    {
        var play = new Play();
        Data.Prepare();
        Data.AddGroup("First");
        Data.AddData("Mixed", 12, true, "text");
        Data.AddDataArray("Array", new[] { 3, -4 });
        Data.AddGroup("Second");
        Data.AddData("Mixed", 7);
        Data.Save("Test.dat");
        // Group names do not appear as plain text in the saved file.
        Assert.DoesNotContain("First", File.ReadAllText(Path.Combine(play.DataPath, "Test.dat")));

        Assert.True(Data.Load("Test.dat"));
        Assert.True(Data.SetGroup("First"));
        Assert.Equal(12, Data.GetInt("Mixed"));
        // The index picks a value within one key: 0 the int, 1 the bool, 2 the string.
        Assert.True(Data.GetBool("Mixed", 1));
        Assert.Equal("text", Data.GetString("Mixed", 2));
        var values = new int[3];
        Data.GetValues("Array", values);
        // Only two values were saved, so the third slot keeps 0.
        Assert.Equal(new[] { 3, -4, 0 }, values);
        Assert.True(Data.SetGroup("Second"));
        Assert.Equal(7, Data.GetInt("Mixed"));
        Assert.False(Data.SetGroup("Third"));
        // After a failed SetGroup, reads return 0 rather than Second's 7.
        Assert.Equal(0, Data.GetInt("Mixed"));
    }

    [Fact]
    public void EmptyValuesAndMissingGroupsKeepTheDefaults()
    {
        new Play();
        var taxi = CarData.Get("Taxi");
        taxi.ShowedAds = 1;
        var city = new PlayerWorldData(WorldType.CityRoad);
        city.RemoveCar("CityCar");
        Data.Prepare();
        city.Save();
        Data.LoadFromText(CodedText());
        // With CityCar removed, city's save holds nothing under Cars.
        Assert.Null(Data.GetData("Cars"));
        taxi.Load();
        // The loaded text has no taxi entry, so Load keeps the 1 set before.
        Assert.Equal(1, taxi.ShowedAds);
        city.Load();
        // Even after CityCar was removed and saved, GetCar still yields CityCar.
        Assert.Equal("CityCar", city.GetCar().Code);
    }

    static string CodedText()
    {
        // Saves whatever Data holds, here city's save, and returns the encoded text so
        // LoadFromText can read it back.
        Data.Save("Empty.dat");
        return File.ReadAllText(Path.Combine(Application.persistentDataPath, "Empty.dat"));
    }
}
