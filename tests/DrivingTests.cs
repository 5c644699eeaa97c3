/*
 * Plays City's roads end to end through Play and checks the state that results: finishing a level
 * with all its taps, crashing on a missed tap and the try counts and scores that follow, the
 * points counter styling at the total, the tutorial hint that holds the car, and the world's last
 * road ending on the restart screen with an OffRoad world unlocked.
 */
using System.Reflection;
using TMPro;
using UnityEngine;
using Xunit;

public class DrivingTests
{
    [Fact]
    public void LevelFinishedWithTheRightTapsMovesOn()
    {
        var play = new Play();
        play.StartLevel(Worlds.City, 1);
        Assert.Equal("1/3", Play.Text("LevelText"));
        Assert.Equal("0/3", Play.Text("PointsText"));
        // Read before finishing, while the road is still the first one; the expected score is one
        // per piece after the first, plus three points and the road bonus. For example, with 10
        // tracks, ScorePoint 5 and ScoreRoad 20, it is 9 + 15 + 20 = 44.
        int pieces = Game.Road.Tracks - 1;
        play.FinishLevel();
        // Road.Level is zero-based, so 1 is the second road, shown as "2/3".
        Assert.Equal(1, Game.Road.Level);
        Assert.Equal("2/3", Play.Text("LevelText"));
        Assert.Equal(1, Game.PlayerWorldData.Last);
        Assert.Equal(pieces + Parameters.Main.ScorePoint * 3 + Parameters.Main.ScoreRoad, Game.Player.ScoreSingle);
        Assert.True(Game.PlayerWorldData.Levels[0], "every point of the first road collected");
    }

    [Fact]
    public void MissedTapCrashesCountsTheTryAndShowsTheResults()
    {
        var play = Play.CrashOnSecondLevel();
        Assert.True(play.RestartShown);
        // Tries are indexed by road, so the crash on the second road counts at index 1 and the
        // first road stays at 0.
        Assert.Equal(1, Game.PlayerWorldData.Tries[1]);
        Assert.Equal(0, Game.PlayerWorldData.Tries[0]);
        Assert.True(Game.Car.Particles.gameObject.activeSelf);
        Assert.Equal(Game.Player.ScoreSingle.ToString(), Play.Text("ScoreCountText"));
        Assert.Equal(1, Game.PlayerWorldData.LastPlayedLevel);

        // The third road starts with two straights: turning at once meets both walls at their seam.
        int score = Game.PlayerWorldData.Score;
        play.Click("SkipLevelButton", wait: 3);
        play.Tap();
        play.Wait(3);
        Assert.True(play.RestartShown, play.Screen);
        Assert.Equal(1, Game.PlayerWorldData.Tries[2]);
        Assert.Equal(Game.Car.PointsCollected, Game.Player.PointsSingle);
        // The world's score adds the crashed run's score on top of what it held before.
        Assert.Equal(score + Game.Player.ScoreSingle, Game.PlayerWorldData.Score);
    }

    [Fact]
    public void PointsCounterIsHighlightedAtTheTotal()
    {
        var play = new Play();
        play.StartLevel(Worlds.City, 1);
        var points = Play.Panel<PanelInterface>().References.PointsText;
        play.Drive(() => Game.Car.PointsCollected == 2);
        // At 2 of 3 the counter stays normal; only reaching the total turns it bold and gives it
        // PointsColor.
        Assert.Equal(FontStyles.Normal, points.fontStyle);
        play.Drive(() => Game.Car.PointsCollected == 3);
        Assert.Equal("3/3", points.text);
        Assert.Equal(FontStyles.Bold, points.fontStyle);
        Assert.Equal(Parameters.UI.PointsColor, points.color);
    }

    [Fact]
    public void TutorialHintHoldsTheCarUntilATap()
    {
        var play = new Play();
        play.StartLevel(Worlds.City, 1);
        var hint = Play.Panel<PanelInterface>().References.Tutorial.gameObject;
        // Steps frame by frame, up to 600 frames, until the hint shows up.
        for (int i = 0; i < 600 && !hint.activeSelf; i++) Host.Step();
        Assert.Equal("Tap anywhere to turn", Play.Text("TutorialText"));
        var at = Game.Car.transform.position;
        play.Wait(2);
        // While the hint is up, the car must not move.
        Assert.Equal(at, Game.Car.transform.position);
        play.Tap();
        play.Wait(0.5f);
        Assert.False(hint.activeSelf);
        Assert.NotEqual(at, Game.Car.transform.position);
    }

    [Fact]
    public void WorldsLastRoadEndsOnTheRestartScreen()
    {
        var play = new Play();
        play.StartLevel(Worlds.City, 1);
        play.Drive(() => play.RestartShown, 120);
        // The zero-based level 2 is the third and last road, and Last counts the three roads
        // finished.
        Assert.Equal(2, Game.Road.Level);
        Assert.Equal(3, Game.PlayerWorldData.Last);
        Assert.Equal(0f, Game.Car.Speed);
        Assert.Equal(Game.Player.Score, Game.PlayerWorldData.Score);
        Assert.Contains(Parameters.Worlds, w => w.Type == WorldType.OffRoad && w.Unlocked);
    }
}
