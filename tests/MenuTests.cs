/*
 * Drives the menu, world and no-ads panels by simulated clicks, and checks that worlds unlock
 * either through watched ads or through the level reached. Each test starts a fresh Play and
 * clicks buttons by name. The optional number picks among buttons with the same name, and `wait`
 * sets the time to wait afterwards. Results are read from panel texts, panel visibility and
 * Debug.History. Saving is checked by running "pause", which writes the save, and then starting a
 * new Play on the same DataPath. Ad networks are steered through the Advertisement.Ready and
 * Chartboost.Available flags before any click.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;
using Xunit;

public class MenuTests
{
    [Fact]
    public void LockedWorldOpensAfterItsAdsAndShowsOpenOnTheMenu()
    {
        var play = new Play();
        Assert.Equal("0/3", Play.Text("UnlockAdsText", 1));
        play.Click("Item", Worlds.OffRoad);
        // The locked Off-road panel shows City progress against the 3 levels that
        // CheckUnlockedWorld needs in the second test.
        Assert.Equal("City: 1/3", Play.Text("LevelUnlockText"));
        play.Click("AdsButton");
        Assert.Equal("1/3", Play.Text("AdsCountText"));
        // Every watched ad is also logged as an analytics event under the world's name.
        Assert.Contains("Analytics: OffRoad World Ads", Debug.History);
        play.Click("AdsButton");
        // The third ad unlocks the world, and the 2-second wait lets the world panel close and the
        // menu return.
        play.Click("AdsButton", wait: 2);
        Assert.True(Play.Panel<PanelMenu>().IsVisible);
        Assert.False(Play.Panel<PanelWorld>().IsVisible);
        Assert.Equal("Off-road", Play.Text("Name", 2));
        Assert.Equal("Progress: 1/3", Play.Text("Info", 2));

        // The new Play reads only what "pause" wrote, so Unlocked and the count of 3 must both
        // have been stored.
        Program.Run("pause");
        new Play(play.DataPath);
        Assert.True(Parameters.GetWorld(WorldType.OffRoad).Unlocked);
        Assert.Equal(3, Parameters.GetWorld(WorldType.OffRoad).ShowedAds);
    }

    [Fact]
    public void WorldsOpenByTheLevelReachedInTheWorldBeforeThem()
    {
        new Play();
        Game.SetWorld(WorldType.CityRoad);
        // The current world is City, so level 2 there unlocks BabyRoad only, and level 3 adds
        // OffRoad.
        Game.Player.CheckUnlockedWorld(2, false);
        Assert.True(Parameters.GetWorld(WorldType.BabyRoad).Unlocked);
        Assert.False(Parameters.GetWorld(WorldType.OffRoad).Unlocked);
        Game.Player.CheckUnlockedWorld(3, false);
        Assert.True(Parameters.GetWorld(WorldType.OffRoad).Unlocked);
        // F1Road's threshold is checked against OffRoad's progress, so City's level 3 leaves it
        // locked.
        Assert.False(Parameters.GetWorld(WorldType.F1Road).Unlocked, "F1 follows Off-road, not City");
    }

    [Fact]
    public void WithNoAdTheNoticeFadesInAndBackFadesItOut()
    {
        var play = new Play();
        // With both networks off, the ads button falls through to the no-ads notice.
        Advertisement.Ready = false;
        Chartboost.Available = false;
        play.Click("Item", Worlds.F1);
        play.Click("AdsButton");
        var notice = Play.Panel<PanelNoAds>();
        Assert.True(notice.IsVisible);
        // Alpha is already 1 when Click returns, so the fade-in has finished.
        Assert.Equal(1f, notice.References.Group.alpha);
        Assert.Equal("No ads to watch now.\n\nTry again soon.\n\nCheck if you are online.", Play.Text("InfoText"));
        Assert.Contains("Analytics: F1Road World No Ads", Debug.History);
        Assert.Equal("0/3", Play.Text("AdsCountText"));
        // Index 2 picks the second BackButton; closing the notice returns to the world panel, not
        // the menu.
        play.Click("BackButton", 2);
        Assert.False(notice.IsVisible);
        Assert.True(Play.Panel<PanelWorld>().IsVisible);
    }

    [Fact]
    public void WithoutAUnityAdTheChartboostAdCounts()
    {
        var play = new Play();
        // Only Unity Ads is off, so the Chartboost rewarded video serves the ad and it still
        // counts.
        Advertisement.Ready = false;
        play.Click("Item", Worlds.Baby);
        play.Click("AdsButton");
        // The Baby world needs two ads, so one Chartboost view reads 1/2.
        Assert.Equal("1/2", Play.Text("AdsCountText"));
        Assert.Contains("Chartboost didCompleteRewardedVideo: reward 1 at location Default", Debug.History);
        play.Click("AdsButton", wait: 2);
        Assert.True(Parameters.GetWorld(WorldType.BabyRoad).Unlocked);
        Assert.DoesNotContain("Unity Ads: showing rewardedVideo", Debug.History);
    }

    [Fact]
    public void PanelsSlideAndAGroupThatBlocksStopsClicks()
    {
        var play = new Play();
        foreach (var name in new[] { "ShopButton", "OptionsButton", "SocialButton" })
        {
            // The raw click command is followed by an explicit Wait, so the next check runs while
            // the menu is still sliding.
            Program.Run("click " + name);
            Assert.False(Host.Reachable(Host.FindButton("SocialButton", 1)), "the menu takes no clicks while it slides out");
            play.Wait(1);
            Assert.False(Play.Panel<PanelMenu>().IsVisible);
            var back = Host.FindButton("BackButton", 1);
            Assert.True(Host.Reachable(back));
            play.Click("BackButton");
            Assert.True(Play.Panel<PanelMenu>().IsVisible);
            // Each round trip must leave one panel besides the background, so repeated opening
            // does not stack panels.
            Assert.Single(Panel.Panels.FindAll(p => !(p is PanelBackground)));
        }
    }
}
