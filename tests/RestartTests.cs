/*
 * Exercises the restart panel shown after a crash. It covers spending a driving course or a skip,
 * the fallback to the store when none are left, the other navigation buttons, the timed
 * interstitial and the driving-course hint. Most tests start from Play.CrashOnSecondLevel, where
 * City level 0 is done, level 1 has just been crashed, and the panel is up. The player starts with
 * 4 driving courses and 2 skips.
 */
using UnityEngine;
using Xunit;

public class RestartTests
{
    [Fact]
    public void DrivingCourseRestartsTheLevelWithTheCourseCar()
    {
        var play = Play.CrashOnSecondLevel();
        Assert.Equal("4", Play.Text("DrivingCourseCountText"));
        play.Click("DrivingCourseButton");
        Assert.Equal(3, Game.Player.DrivingCourses);
        Assert.Equal(1, Game.Player.DrivingCoursesUsed);
        // The course restarts the same level 1 with the course car instead of CityCar.
        Assert.Equal(1, Game.Road.Level);
        Assert.True(Game.Car.DrivingCourse);
        Assert.Equal("DrivingCourseCar(Clone)", Play.Driven());
        play.FinishLevel();
        // After the level is finished, the player's own CityCar is back.
        play.Wait(1);
        Assert.False(Game.Car.DrivingCourse);
        Assert.Equal("CityCar", Play.Driven());
    }

    [Fact]
    public void SkipLevelIsSpentOnTheLastReachedLevelOnly()
    {
        var play = Play.CrashOnSecondLevel();
        Assert.True(Host.Reachable(Host.FindButton("SkipLevelButton", 1)));
        play.Click("SkipLevelButton");
        Assert.Equal(1, Game.Player.SkipLevels);
        Assert.Equal(1, Game.Player.SkipLevelsUsed);
        // Skipping counts level 1 as done, so Last and Road.Level both move to 2, shown as 3/3.
        Assert.Equal(2, Game.PlayerWorldData.Last);
        Assert.Equal(2, Game.Road.Level);
        Assert.Equal("3/3", Play.Text("LevelText"));
        play.Crash("TurnLeft");
        // Level 2 is the last of three, so after a crash there the skip button is gone.
        Assert.False(Host.Reachable(Host.FindButton("SkipLevelButton", 1)), "the world's last level cannot be skipped");
    }

    [Fact]
    public void WithNoneLeftTheButtonsOpenTheShopWhoseBackReturns()
    {
        var play = Play.CrashOnSecondLevel();
        Game.Player.DrivingCourses = 0;
        Game.Player.SkipLevels = 0;
        foreach (var button in new[] { "DrivingCourseButton", "SkipLevelButton" })
        {
            play.Click(button);
            Assert.True(Play.Panel<PanelStore>().IsVisible);
            // With none left, the store replaces the restart panel and the level is not restarted;
            // Back brings the panel back.
            Assert.False(play.RestartShown);
            Assert.Equal(1, Game.Road.Level);
            play.Click("BackButton");
            Assert.True(play.RestartShown);
            Assert.False(Play.Panel<PanelStore>().IsVisible);
        }
    }

    [Fact]
    public void OtherButtonsLeadToTheLevelsTheCarsTheMenuAndTheStore()
    {
        var play = Play.CrashOnSecondLevel();
        play.Click("MoreGamesButton");
        Assert.Contains(Debug.History, line => line.StartsWith("OpenURL market://details?id="));
        play.Click("CarsButton");
        Assert.True(Play.Panel<PanelCars>().IsVisible);
        play.Click("BackButton");
        Assert.True(play.RestartShown);
        play.Click("WorldButton");
        Assert.True(Play.Panel<PanelLevels>().IsVisible);
        Assert.False(Play.Panel<PanelInterface>().IsVisible);
        // Button 2 with a 2-second wait starts level 1 from the levels panel.
        play.Click("Button", 2, wait: 2);
        play.Crash("TurnRight");
        play.Click("RestartButton");
        Assert.False(play.RestartShown);
        Assert.Equal(1, Game.Road.Level);
        play.Crash("TurnRight");
        play.Click("MenuButton");
        Assert.True(Play.Panel<PanelMenu>().IsVisible);
        // Tries[1] counts three crashes: the first one, the one after choosing the level, and the
        // one after Restart.
        Assert.Equal(3, Game.PlayerWorldData.Tries[1]);
    }

    [Fact]
    public void InterstitialPlaysFirstOnceItsTimeHasCome()
    {
        var play = Play.CrashOnSecondLevel();
        var group = Play.Panel<PanelRestart>().References.Group;
        // A fresh player has not reached AdsTime, so the panel stays usable and no video plays.
        Assert.True(group.interactable, "less than Main.AdsTime has passed");
        Assert.DoesNotContain("Unity Ads: showing video", Debug.History);
        play.Click("RestartButton");
        // Raising AdsTime to the limit makes the next restart panel play the interstitial first.
        Game.Player.AdsTime = Parameters.Main.AdsTime;
        // Drive keeps playing until the panel returns; "TurnRight" is the piece to miss.
        play.Drive(() => play.RestartShown, miss: "TurnRight");
        Assert.Contains("Unity Ads: showing video", Debug.History);
        // While the video shows, the group is not interactable, so RestartButton cannot be
        // reached.
        Assert.False(group.interactable);
        Assert.False(Host.Reachable(Host.FindButton("RestartButton", 1)));
        play.Wait(0.1f);
        Assert.True(group.interactable);
        // Once the video ends, the group is usable again and AdsTime starts over below 1.
        Assert.True(Game.Player.AdsTime < 1);
    }

    [Fact]
    public void DrivingCourseHintComesAfterThreeFailuresThenAfterFive()
    {
        new Play();
        Game.SetWorld(WorldType.CityRoad);
        var shown = new System.Collections.Generic.List<int>();
        for (int i = 1; i <= 13; i++)
        {
            // Each BreakLevel counts a failure; the hint comes at the 3rd, then every 5 more: 3,
            // 8, 13.
            Game.Player.BreakLevel(0, 0, 0, 0);
            if (Game.Player.ShowDrivingCourseInfo()) shown.Add(i);
        }
        Assert.Equal(new[] { 3, 8, 13 }, shown);
    }

    [Fact]
    public void HintPopsUpAtTheThirdCrashAndItsButtonClosesIt()
    {
        var play = Play.CrashOnSecondLevel();
        var popup = Play.Panel<PanelRestart>().References.PopupDrivingCourse;
        // The first crash plus two restart-and-crash rounds makes three failures, so the popup
        // stays hidden at both checks.
        for (int i = 0; i < 2; i++)
        {
            Assert.False(popup.activeSelf);
            play.Click("RestartButton");
            play.Crash("TurnRight");
        }
        Assert.True(popup.activeSelf);
        Assert.Equal("Level too difficult?\nUse the L to go slower.", Play.Text("PopupDrivingCourseText"));
        play.Click("PopupDrivingCourseButton");
        Assert.False(popup.activeSelf);
    }
}
