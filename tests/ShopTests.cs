/*
 * Checks the shop. Rewarded ads add to the counters at once. In-app purchases are declined until
 * UnityPurchasing.PayForPurchases(true) lets them succeed. Counts are read from Game.Player and
 * the panel texts. Reloads use a new Play on the same DataPath without "pause", so each reward or
 * purchase must save on its own.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ShopTests
{
    [Fact]
    public void RewardedAdGivesTwoCoursesThatAreSaved()
    {
        var play = new Play();
        play.Click("ShopButton");
        Assert.Equal("4", Play.Text("DrivingCourseCountText"));
        play.Click("DrivingCourseAdsButton");
        // A rewarded ad adds 2 courses, 4 to 6, and a skip ad adds 1, 2 to 3.
        Assert.Equal(6, Game.Player.DrivingCourses);
        Assert.Equal("6", Play.Text("DrivingCourseCountText"));
        play.Click("SkipLevelAdsButton");
        Assert.Equal("3", Play.Text("SkipLevelCountText"));
        play.Click("BackButton");
        Assert.True(Play.Panel<PanelMenu>().IsVisible);

        new Play(play.DataPath);
        Assert.Equal(6, Game.Player.DrivingCourses);
        Assert.Equal(3, Game.Player.SkipLevels);
    }

    [Fact]
    public void StoreDeclinesEveryPurchaseAsUnpaid()
    {
        var play = new Play();
        play.Click("ShopButton");
        foreach (var button in new[] { "DrivingCourseIad1Button", "DrivingCourseIad2Button", "SkipLevelIad1Button", "SkipLevelIad2Button" })
            play.Click(button);
        Assert.Contains("Store: purchase of com.dorvetro.taptapcars.drivingcourse.2 declined, unpaid", Debug.History);
        // Declined purchases change no counter and write no save file.
        Assert.Equal(4, Game.Player.DrivingCourses);
        Assert.Equal(2, Game.Player.SkipLevels);
        Assert.False(System.IO.File.Exists(System.IO.Path.Combine(play.DataPath, Player.FileName)));
    }

    [Fact]
    public void PaidPurchaseGrantsEachPack()
    {
        var play = new Play();
        UnityPurchasing.PayForPurchases(true);
        play.Click("ShopButton");
        play.Click("DrivingCourseIad1Button");
        // Pack sizes add up as follows: courses 4 + 10 = 14, then + 100 = 114; skips 2 + 5 = 7,
        // then + 50 = 57.
        Assert.Equal(14, Game.Player.DrivingCourses);
        play.Click("DrivingCourseIad2Button");
        Assert.Equal(114, Game.Player.DrivingCourses);
        play.Click("SkipLevelIad1Button");
        Assert.Equal(7, Game.Player.SkipLevels);
        play.Click("SkipLevelIad2Button");
        Assert.Equal(57, Game.Player.SkipLevels);
        Assert.Equal("57", Play.Text("SkipLevelCountText"));
    }

    [Fact]
    public void RemovingTheAdsTurnsThemOffForGood()
    {
        var play = new Play();
        play.Click("OptionsButton");
        play.Click("RemoveAdsButton");
        // The first attempt is declined, so ads stay on.
        Assert.True(Game.Player.Ads, "declined");
        UnityPurchasing.PayForPurchases(true);
        play.Click("RemoveAdsButton");
        Assert.False(Game.Player.Ads);
        Assert.False(Host.Reachable(Host.FindButton("RemoveAdsButton", 1)));
        Game.Player.AdsTime = Parameters.Main.AdsTime;
        // Even with AdsTime at the limit, ShowAds stays false once ads are removed.
        Assert.False(Game.Player.ShowAds);

        new Play(play.DataPath);
        Assert.False(Game.Player.Ads);
        play.Click("OptionsButton");
        // After the reload, the button stays hidden because Ads was saved as false.
        Assert.False(Host.Reachable(Host.FindButton("RemoveAdsButton", 1)));
    }
}
