/*
 * Holds the player's settings, consumable counters and per-world progress, and persists them
 * through the Data key-value store. Progress within one road is accumulated in the *Single
 * properties. FinishLevel and BreakLevel add to them, and RoadFinished folds them into the current
 * world's PlayerWorldData before saving. Totals such as Score are summed over all worlds on each
 * read. Unlocks of cars and worlds are checked a short delay after a level finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;

public class Player {

    /// <summary>
    /// Raised with the new count whenever DrivingCourses or SkipLevels is assigned through its
    /// property.
    /// </summary>
    public event UnityAction<int> DrivingCourseChanged;
    public event UnityAction<int> SkipLevelChanged;

    public const string FileName = "Data.dat";

    bool sounds = true;
    public bool Sounds {
        get { return sounds; }
        set { 
            sounds = value;
            // The mixer parameter is in decibels: 0 leaves sound at full level, -80 effectively
            // silences it.
            Parameters.Audio.Mixer.SetFloat ("SoundVolume", sounds ? 0 : -80);
        }
    }
    bool shadow;
    public bool Shadow {
        get { return shadow; }
        set { 
            shadow = value;
            // A distance of 0 disables shadow rendering; 200 is the distance used when shadows are
            // on.
            QualitySettings.shadowDistance = shadow ? 200 : 0;
        }
    }

    public int Score {
        // Recomputed on every read by summing the worlds list, with no cached total.
        get { int score = 0; foreach (PlayerWorldData pwd in worlds) { score += pwd.Score; } return score; }
    }
    public int LevelsPremium {
        get { int levelsPremium = 0; foreach (PlayerWorldData pwd in worlds) { levelsPremium += pwd.LevelsPremium; } return levelsPremium; }
    }

    public int Distance {
        get { int distance = 0; foreach (PlayerWorldData pwd in worlds) { distance += pwd.Distance; } return distance; }
    }

    public int Points {
        get { int points = 0; foreach (PlayerWorldData pwd in worlds) { points += pwd.Points; } return points; }
    }
    public int ScoreSingle { get; set; }
    public int DistanceSingle { get; set; }
    public int PointsSingle { get; set; }
    public int LevelsPremiumSingle { get; set; }

    int drivingCourses;
    public int DrivingCourses {
        get { return drivingCourses; }
        set { 
            drivingCourses = value;
            if (DrivingCourseChanged != null) {
                DrivingCourseChanged(drivingCourses);
            }
        }
    }
    int drivingCoursesUsed;
    public int DrivingCoursesUsed {
        get { return drivingCoursesUsed; }
        set { drivingCoursesUsed = value; }
    }

    int skipLevels;
    public int SkipLevels {
        get { return skipLevels; }
        set { 
            skipLevels = value;
            if (SkipLevelChanged != null) {
                SkipLevelChanged(skipLevels);
            }
        }
    }
    int skipLevelsUsed;
    public int SkipLevelsUsed {
        get { return skipLevelsUsed; }
        set { skipLevelsUsed = value; }
    }

    List<PlayerWorldData> worlds;
    public List<PlayerWorldData> Worlds {
        // Built lazily from Parameters.Worlds on first access, one entry per configured world.
        get { if (worlds == null) { PrepareWorlds (); } return worlds; }
    }

    public string StatisticsScore {
        get { return ValueFormatter.FormatInt(Score); }
    }
    public string StatisticsLevelsPremium {
        get { return ValueFormatter.FormatInt(LevelsPremium); }
    }
    public string StatisticsDistance {
        get { return ValueFormatter.FormatInt(Distance); }
    }
    public string StatisticsPoints {
        get { return ValueFormatter.FormatInt(Points); }
    }

    public int UnlockedCars {
        get { int cars = 0; foreach (CarData car in Parameters.Cars) { if (car.Unlocked) { cars++; } } return cars; }
    }

    public float AdsTime { get; set; }
    
    public bool ShowAds {
        // True only when ads are enabled and AdsTime has reached the configured threshold.
        // ResetAdsTime restarts the wait after an ad is shown.
        get { return ads && AdsTime >= Parameters.Main.AdsTime ? true : false; }
    }

    public void ResetAdsTime () {
        AdsTime = 0;
    }

    bool social;
    public bool Social {
        get { return social; }
        set { social = value; }
    }

    bool ads = true;
    public bool Ads {
        get { return ads; }
        set { ads = value; }
    }

    public void PrepareWorlds () {
        worlds = new List<PlayerWorldData>();
        foreach (WorldData wd in Parameters.Worlds) {
            worlds.Add(new PlayerWorldData(wd.Type));
        }
    }

    public void StartLevel () {
        ScoreSingle = 0;
        DistanceSingle = 0;
        PointsSingle = 0;
        LevelsPremiumSingle = 0;
    }

    public void FinishLevel (int level, int points, int pointsAll, int tracks, int distance) {
        // The level argument is zero-based, so Last holds the highest completed level as a
        // one-based count and only ever grows here.
        if (level + 1 > Game.PlayerWorldData.Last) {
            Game.PlayerWorldData.Last = level + 1;
        }
        Game.PlayerWorldData.LastPlayedLevel = level + 1;
        // Collecting every point on the road marks that level as premium for this world.
        if (points == pointsAll) {
            LevelsPremiumSingle++;
            Game.PlayerWorldData.Levels[level] = true;
        }
        // level + 2 is the one-based number of the next level, which is what car and world unlock
        // levels are compared with.
        CoroutineManager.Start(CheckUnlocked (level + 2));
        int score = 0;
        // Every term scales by the one-based level. For example, at index 2 with 5 tracks and 3
        // points, the score is 15 + ScorePoint*9 + ScoreRoad*3.
        score += tracks * (level + 1);
        score += Parameters.Main.ScorePoint * points * (level + 1);
        score += Parameters.Main.ScoreRoad * (level + 1);
        ScoreSingle += score;
        DistanceSingle += distance;
        PointsSingle += points;
        // A completed level resets the run of failures that drives ShowDrivingCourseInfo.
        trackFailed = 0;
        AnalyticsManager.LevelCompleted (Game.PlayerWorldData.Type, level + 1, Game.PlayerWorldData.Tries[level]);
    }

    IEnumerator CheckUnlocked (int level) {
        // The 0.2 s wait defers unlock popups until after the level-complete handling.
        yield return new WaitForSeconds (0.2f);
        CheckUnlockedCar (level, true);
        CheckUnlockedWorld (level, true);
        yield return null;
    }

    public void CheckUnlockedCar (int level, bool show) {
        foreach (CarData car in Parameters.Cars) {
            // Only the first matching locked car for the current world is unlocked per call,
            // because of the break.
            if (car.World == Game.PlayerWorldData.Type && !car.Unlocked && car.Level == level) {
                car.Unlocked = true;
                Game.PlayerWorldData.AddCar(car.Code);
                if (show) {
                    PanelInterface.ShowUnlockedCar (car.Icon);
                }
                break;
            }
        }
    }

    public void CheckUnlockedWorld (int level, bool show) {
        foreach (WorldData wd in Parameters.Worlds) {
            // Unlike cars, every world whose unlock condition matches is unlocked, not just the
            // first.
            if (!wd.Unlocked && wd.UnlockWorld == Game.WorldData.Type && wd.UnlockLevel == level) {
                wd.Unlocked = true;
                if (show) {
                    PanelInterface.ShowUnlockedWorld (wd.InterfaceIcon);
                }
            }
        }
    }

    public void BreakLevel (int level, int points, int tracks, int distance) {
        Game.PlayerWorldData.Tries[level]++;
        int score = 0;
        // Same formula as FinishLevel minus the ScoreRoad bonus, so partial progress still scores.
        score += tracks * (level + 1);
        score += Parameters.Main.ScorePoint * points * (level + 1);
        ScoreSingle += score;
        DistanceSingle += distance;
        PointsSingle += points;
        trackFailed++;
        Game.PlayerWorldData.LastPlayedLevel = level;
    }

    public void RoadFinished () {
        Game.PlayerWorldData.Score += ScoreSingle;
        Game.PlayerWorldData.Distance += DistanceSingle;
        Game.PlayerWorldData.Points += PointsSingle;
        SocialManager.RoadFinished();
        // Saving is deferred by 0.1 s through CoroutineManager instead of running inline.
        CoroutineManager.Start (() => { Game.Save(); }, 0.1f);
    }

    public PlayerWorldData GetWorld (WorldType type) {
        foreach (PlayerWorldData pwd in Worlds) {
            if (pwd.Type == type) {
                return pwd;
            }
        }
        // Returns null for a type with no entry; GetWorldLast returns 0 in the same case.
        return null;
    }
    public int GetWorldLast (WorldType type) {
        foreach (PlayerWorldData pwd in Worlds) {
            if (pwd.Type == type) {
                return pwd.Last;
            }
        }
        return 0;
    }

    int trackFailed;
    int trackFailedShowed;
    /// <summary>
    /// Returns true when enough consecutive failures have piled up to offer a driving course. The
    /// first offer needs TrackFailedFirst failures and later ones need TrackFailed, with at most
    /// TrackFailedShow offers in all. Returning true resets the failure count and uses up one
    /// offer.
    /// </summary>
    public bool ShowDrivingCourseInfo () {
        if (trackFailedShowed >= Parameters.Main.TrackFailedShow) {
            return false;
        }
        if ((trackFailedShowed == 0 && trackFailed < Parameters.Main.TrackFailedFirst) || (trackFailedShowed > 0 && trackFailed < Parameters.Main.TrackFailed)) {
            return false;
        }
        trackFailed = 0;
        trackFailedShowed++;
        return true;
    }

    public void SaveGame () {

        // Data.Prepare starts a fresh document, then the "Main" group is written before each car
        // and world writes its own entries.
        Data.Prepare();

        Data.AddGroup ("Main");
        Data.AddData ("Sounds", sounds);
        Data.AddData ("Shadow", shadow);
        Data.AddData ("DrivingCourses", drivingCourses);
        Data.AddData ("DrivingCoursesUsed", drivingCoursesUsed);
        Data.AddData ("SkipLevels", skipLevels);
        Data.AddData ("SkipLevelsUsed", skipLevelsUsed);
        Data.AddData ("Social", social);
        Data.AddData ("Ads", ads);
        Data.AddData ("TrackFailedShowed", trackFailedShowed);

        foreach (CarData car in Parameters.Cars) {
            car.Save();
        }

        foreach (PlayerWorldData world in worlds) {
            world.Save();
        }

        // Only this final Data.Save writes to FileName.
        Data.Save (FileName);
    }

    public void LoadGame () {

        bool dataLoaded = Data.Load (FileName);

        // With no saved file, the player starts with 4 driving courses and 2 skips. All other
        // fields keep their initial values, and cars and worlds are not loaded.
        if (!dataLoaded) {
            drivingCourses = 4;
            skipLevels = 2;
            return;
        }

        Data.SetGroup ("Main");
        // Values go straight into the backing fields, so no change events fire and the mixer and
        // shadow settings are not applied here.
        Data.Get ("Sounds", out sounds);
        Data.Get ("Shadow", out shadow);
        Data.Get ("DrivingCourses", out drivingCourses);
        Data.Get ("DrivingCoursesUsed", out drivingCoursesUsed);
        Data.Get ("SkipLevels", out skipLevels);
        Data.Get ("SkipLevelsUsed", out skipLevelsUsed);
        Data.Get ("Social", out social);
        Data.Get ("Ads", out ads);
        Data.Get ("TrackFailedShowed", out trackFailedShowed);

        foreach (CarData car in Parameters.Cars) {
            car.Load();
        }

        // Uses the Worlds property so the list is created before each world loads its data.
        foreach (PlayerWorldData world in Worlds) {
            world.Load();
        }

    }

}
