/*
 * Checks the options panel and its sub-panels: sound and shadow toggles, statistics totals, debug
 * buttons and the more-games link. Each toggle is checked three ways. First, its checkmark
 * objects. Second, the engine setting it drives: mixer volume, shadowDistance or timeScale. Third,
 * the player fields read back after "pause" and a new Play on the same DataPath. That run must
 * also put the engine settings back in place, not only the fields.
 */
using UnityEngine;
using Xunit;

public class OptionsTests
{
    [Fact]
    public void SoundsAndShadowsAreToggledSavedAndReadBack()
    {
        var play = new Play();
        play.Click("OptionsButton");
        var options = Play.Panel<PanelOptions>().References;
        // The defaults are sounds on and shadows off.
        Assert.True(options.SoundsChecked.gameObject.activeSelf);
        Assert.False(options.Shadow.gameObject.activeSelf);
        play.Click("SoundsButton");
        play.Click("ShadowButton");
        // Muting sets the mixer's SoundVolume to -80 dB, and turning shadows on sets
        // shadowDistance to 200.
        Assert.True(Parameters.Audio.Mixer.GetFloat("SoundVolume", out var volume) && volume == -80);
        Assert.Equal(200, QualitySettings.shadowDistance);
        Assert.False(options.SoundsChecked.gameObject.activeSelf);
        Assert.True(options.ShadowChecked.gameObject.activeSelf && options.Shadow.gameObject.activeSelf);
        Program.Run("pause");

        new Play(play.DataPath);
        Assert.False(Game.Player.Sounds);
        Assert.True(Game.Player.Shadow);
        Assert.Equal(200, QualitySettings.shadowDistance);
        Assert.True(Parameters.Audio.Mixer.GetFloat("SoundVolume", out volume) && volume == -80);
        play.Click("OptionsButton");
        play.Click("SoundsButton");
        // Toggling sounds again after the reload restores 0 dB.
        Assert.True(Parameters.Audio.Mixer.GetFloat("SoundVolume", out volume) && volume == 0);
    }

    [Fact]
    public void StatisticsAddUpTheWorlds()
    {
        var play = new Play();
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("pl-PL");
        Game.Player.GetWorld(WorldType.CityRoad).Score = 1234;
        Game.Player.GetWorld(WorldType.BabyRoad).Score = 1000000;
        Game.Player.GetWorld(WorldType.CityRoad).Distance = 2500;
        Game.Player.GetWorld(WorldType.CityRoad).Last = 3;
        Game.Player.GetWorld(WorldType.CityRoad).Levels[0] = true;
        play.Click("OptionsButton");
        play.Click("StatisticsButton");
        // The total adds the world scores: 1,234 + 1,000,000 = 1,001,234.
        Assert.Equal("1.001.234", Play.Text("ScoreText"));
        Assert.Equal("2.500", Play.Text("DistanceText"));
        // One premium level comes from the single Levels entry set on City.
        Assert.Equal("1", Play.Text("LevelsPremiumText"));
        Assert.Equal("City", Play.Text("Name", 1));
        // City's "3 / 3" follows Last = 3, not the one set Levels entry; row 4 is BabyRoad, which
        // has no Last, so it reads "0 / 3".
        Assert.Equal("3 / 3", Play.Text("Levels", 1));
        Assert.Equal("1.234", Play.Text("Score", 1));
        Assert.Equal("0 / 3", Play.Text("Levels", 4));
        Assert.Equal("1.000.000", Play.Text("Score", 4));
        play.Click("BackButton");
        Assert.True(Play.Panel<PanelOptions>().IsVisible);
    }

    [Fact]
    public void DebugButtonsUnlockEverythingAndSlowTime()
    {
        var play = new Play();
        play.Click("OptionsButton");
        play.Click("UnlockLevelsButton");
        play.Click("UnlockCarsButton");
        // Every car in Parameters must be unlocked, not just those shown.
        Assert.All(Parameters.Cars, car => Assert.True(car.Unlocked));
        play.Click("SlowdownButton");
        // Slowdown halves timeScale, and a second click restores 1.
        Assert.Equal(0.5f, Time.timeScale);
        Assert.True(Play.Panel<PanelOptions>().References.SlowdownChecked.gameObject.activeSelf);
        play.Click("SlowdownButton");
        Assert.Equal(1f, Time.timeScale);
        play.Click("FpsButton");
        play.Click("BackButton");
        play.Click("Item", Worlds.City);
        // After UnlockLevels, City's level button 3 can be reached without playing.
        Assert.True(Host.Reachable(Host.FindButton("Button", 3)));
        play.Click("Button", 3);
        // FpsButton turns on the counter, which reads roughly 58 to 64 during play.
        Assert.Matches("^(5[89]|6[0-4]) FPS$", Play.Text("FpsText"));
    }

    [Fact]
    public void MoreGamesOpensTheStoreAndReturnsToOptions()
    {
        var play = new Play();
        play.Click("OptionsButton");
        play.Click("MoreGamesButton");
        play.Click("ZombieHarvesterRushButton");
        // The store link is not opened here; it shows up as an OpenURL line in the log.
        Assert.Contains(Debug.History, line => line.StartsWith("OpenURL market://details?id="));
        play.Click("BackButton");
        Assert.True(Play.Panel<PanelOptions>().IsVisible);
        // Two backs are needed: more games returns to options, then options to the menu.
        play.Click("BackButton");
        Assert.True(Play.Panel<PanelMenu>().IsVisible);
    }
}
