/*
 * Drives the car screens through Play and checks the game state behind them: a locked car unlocked
 * by watching ads, the pool of chosen cars, which falls back to the world's default car when it is
 * empty, and a car unlocked by reaching its level, which shows a banner that later hides. Each
 * test starts its own Play.
 */
using UnityEngine;
using Xunit;

public class CarsTests
{
    [Fact]
    public void LockedCarUnlockedByAdsIsChosenAndDriven()
    {
        var play = new Play();
        play.Click("Item", Worlds.City);
        play.Click("CarsButton");
        // Before any ad, the car's counters read 0 of 2 ads and level 1 of 3.
        Assert.Equal("0/2", Play.Text("AdsText", 1));
        Assert.Equal("1/3", Play.Text("LevelText", 1));
        play.Click("CarItem", 2);
        Assert.True(Play.Panel<PanelCar>().IsVisible);
        Assert.Equal("City: 1/3", Play.Text("LevelUnlockText"));
        play.Click("AdsButton");
        Assert.Equal("1/2", Play.Text("AdsCountText"));
        // The second ad fills the 2/2 count, which unlocks Taxi, returns to PanelCars and logs the
        // analytics line checked below.
        play.Click("AdsButton", wait: 2);
        Assert.True(CarData.Get("Taxi").Unlocked);
        Assert.True(Play.Panel<PanelCars>().IsVisible);
        Assert.Contains("Analytics: CityRoad Car Ads {Car: Taxi}", Debug.History);

        play.Click("CarItem", 2);
        // CityCar starts selected, so this click takes it out of the pool and leaves Taxi as the
        // only car the level can drive.
        play.Click("CarItem", 1);
        Assert.False(Game.PlayerWorldData.ExistCar("CityCar"));
        Assert.True(Game.PlayerWorldData.ExistCar("Taxi"));
        play.Click("BackButton");
        Assert.True(Play.Panel<PanelLevels>().IsVisible);
        play.Click("Button", 1);
        Assert.Equal("Taxi", Play.Driven());
    }

    [Fact]
    public void EmptyPoolDrivesTheWorldsDefaultCar()
    {
        var play = new Play();
        play.Click("Item", Worlds.City);
        play.Click("CarsButton");
        var selected = Play.Panel<PanelCars>().References.CarsContent.GetChild(0).GetComponent<CarItem>().SelectedImage.gameObject;
        Assert.True(selected.activeSelf);
        play.Click("CarItem", 1);
        Assert.False(selected.activeSelf);
        Assert.False(Game.PlayerWorldData.ExistCar("CityCar"));
        // With the pool empty, GetCar still gives CityCar, the world's default, even though the
        // pool no longer holds it.
        Assert.Equal("CityCar", Game.PlayerWorldData.GetCar().Code);
        play.Click("CarItem", 1);
        Assert.True(Game.PlayerWorldData.ExistCar("CityCar"));
    }

    [Fact]
    public void ReachingTheCarsLevelUnlocksItWithABanner()
    {
        var play = new Play();
        play.StartLevel(Worlds.City, 1);
        // Taxi needs level 3, so reaching level 2 leaves it locked and level 3 unlocks it, for the
        // current world only.
        Game.Player.CheckUnlockedCar(2, true);
        Assert.False(CarData.Get("Taxi").Unlocked);
        Game.Player.CheckUnlockedCar(3, true);
        Assert.True(CarData.Get("Taxi").Unlocked);
        Assert.True(Game.PlayerWorldData.ExistCar("Taxi"));
        // The banner appears after a short wait and is hidden again after about four more seconds.
        play.Wait(0.2f);
        Assert.True(Play.Panel<PanelInterface>().References.CarUnlocked.gameObject.activeSelf);
        Assert.Equal("CarTaxi", Play.Panel<PanelInterface>().References.CarUnlockedImage.sprite.name);
        play.Wait(4);
        Assert.False(Play.Panel<PanelInterface>().References.CarUnlocked.gameObject.activeSelf);
        Assert.False(CarData.Get("Truck").Unlocked, "only the current world's cars");
    }
}
