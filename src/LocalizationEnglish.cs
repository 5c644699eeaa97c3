/*
 * Fills the shared string table with English text, one assignment per TranslateState entry.
 * Localization.Prepare calls it after writing placeholders, and English is also the fallback for
 * languages without their own table. Entries not assigned here keep the placeholder text, which
 * Localization.Test reports. Some display strings differ from their key names, so it is the key,
 * not the text, that links an entry to where it is used.
 */
using UnityEngine;

public class LocalizationEnglish : Localization
{
    public static void Prepare()
    {
        // Information1 and Information3 go with the description built below; Information3 is a
        // comma-separated list of short terms.
        mText[(int)TranslateState.Information1] = "Drive your car just like a true Driving Champion";
        // The opening question ends with its own newline, so the sentences appended next start on
        // a fresh line.
        mText[(int)TranslateState.Information2] = "Want to test your reflexes in extreme conditions?\n";
        // The store description is built by appending one sentence a line, with an empty line
        // before the contents list.
        mText[(int)TranslateState.Information2] += "Tap Tap Cars is a game for all who love fast-paced fun.\n";
        mText[(int)TranslateState.Information2] += "Tap to steer your car and to stay on the road.\n";
        mText[(int)TranslateState.Information2] += "Avoid obstacles and other vehicles.\n";
        mText[(int)TranslateState.Information2] += "Unlock new cars and locations.\n";
        mText[(int)TranslateState.Information2] += "Use Driving School when things get too challenging.\n";
        mText[(int)TranslateState.Information2] += "Beat hundreds of levels and feel like a real Driving Champion!\n\n";
        mText[(int)TranslateState.Information2] += "Contents:\n";
        mText[(int)TranslateState.Information2] += "4 various locations\n";
        mText[(int)TranslateState.Information2] += "700 levels\n";
        mText[(int)TranslateState.Information2] += "24 vehicles\n";
        // The last piece has no trailing newline, so the text ends directly after the final item.
        mText[(int)TranslateState.Information2] += "Driving School";

        mText[(int)TranslateState.Information3] = "car, dash, tap tap, tap, funny, reflex";

        // TestEndLine compares each line's final '.' or ':' with the Polish text, so trailing
        // punctuation such as this ellipsis should stay in step with it.
        mText[(int)TranslateState.Loading] = "Loading ...";
        mText[(int)TranslateState.Options] = "Options";
        mText[(int)TranslateState.SoundOn] = "Sound";
        mText[(int)TranslateState.ShadowOn] = "Shadows";

        mText[(int)TranslateState.RemoveAds] = "Remove the ads";

        mText[(int)TranslateState.Statistics] = "Statistics";
        mText[(int)TranslateState.Score] = "Score";
        // Statistics labels are separate keys from the leaderboard titles further down, even where
        // the wording matches.
        mText[(int)TranslateState.Distance] = "Distance traveled (m)";
        mText[(int)TranslateState.CollectedItems] = "Collected items";

        mText[(int)TranslateState.MoreGames] = "More games";
        mText[(int)TranslateState.Shop] = "Shop";
        mText[(int)TranslateState.DrivingSchool] = "Driving School";
        mText[(int)TranslateState.SkipLevel] = "Skip a level";

        // Filled with string.Format; {0} and {1} are two values shown as a fraction, such as 3/10.
        mText[(int)TranslateState.ProgressLevel] = "Progress: {0}/{1}";

        // Display names do not follow the key names: World_Beach reads Off-road, World_SciFi reads
        // Formula 1 and World_Robots reads Playground.
        mText[(int)TranslateState.World_City] = "City";
        mText[(int)TranslateState.World_Beach] = "Off-road";
        mText[(int)TranslateState.World_SciFi] = "Formula 1";
        mText[(int)TranslateState.World_Robots] = "Playground";

        // Two separate keys cover unlocking a world by ad, each with its own wording.
        mText[(int)TranslateState.UnlockWorldAds1] = "Watch the ad to unlock a new world!";
        mText[(int)TranslateState.UnlockWorldAds2] = "Unlock this new world";

        mText[(int)TranslateState.UnlockWorldLevel] = "Gain a level to unlock a new world!";
        mText[(int)TranslateState.UnlockCarAds] = "Watch the ad to unlock this new car!";
        mText[(int)TranslateState.UnlockCarLevel] = "Gain a level to unlock a new car!";
        // The doubled newlines put blank lines between the three short sentences of the alert.
        mText[(int)TranslateState.AdsAlert] = "No ads to watch now.\n\nTry again soon.\n\nCheck if you are online.";

        mText[(int)TranslateState.Leaderboards] = "Leaderboards";
        mText[(int)TranslateState.Achievements] = "Achievements";
        mText[(int)TranslateState.SignIn] = "Sign in";
        mText[(int)TranslateState.SignOut] = "Sign out";
        mText[(int)TranslateState.Connexion] = "Connecting...";
        mText[(int)TranslateState.Restore] = "Restore";
        
        mText[(int)TranslateState.ShareDialog] = "I'd like to invite you to play this game!";
        mText[(int)TranslateState.InviteDialog] = "Invite your friends to play the game!";

        // Leaderboard titles are their own keys, so changing a Statistics label does not change
        // them.
        mText[(int)TranslateState.LeaderboardScore] = "Score";
        mText[(int)TranslateState.LeaderboardDistance] = "Distance";
        mText[(int)TranslateState.LeaderboardCollected] = "Collected items";

        mText[(int)TranslateState.LeaderboardsPremiumLevel] = "Premium levels";

        // Each achievement uses three keys: a title, an Info line stating the goal, and a
        // Successful line stating that it is done; the numbers in the Info and Successful lines
        // should agree.
        mText[(int)TranslateState.AchievementsNewBorn] = "Destined for success";
        mText[(int)TranslateState.AchievementsNewBornInfo] = "Score 10,000 points";
        mText[(int)TranslateState.AchievementsNewBornSuccessful] = "10,000 points scored";

        mText[(int)TranslateState.AchievementsPro] = "Pro";
        mText[(int)TranslateState.AchievementsProInfo] = "Collect a total of 2,500 items";
        mText[(int)TranslateState.AchievementsProSuccessful] = "2,500 items collected in total";

        mText[(int)TranslateState.AchievementsCity] = "Fast & furious";
        mText[(int)TranslateState.AchievementsCityInfo] = "Unlock 25 levels in City";
        mText[(int)TranslateState.AchievementsCitySuccessful] = "25 levels unlocked in City";

        // These achievement keys keep the Beach, SciFi and Robots names, while their texts say Off
        // Road, F1 and Baby Road.
        mText[(int)TranslateState.AchievementsBeach] = "Fast as a lightning";
        mText[(int)TranslateState.AchievementsBeachInfo] = "Unlock 25 levels in Off Road";
        mText[(int)TranslateState.AchievementsBeachSuccessful] = "25 levels unlocked in Off Road";

        mText[(int)TranslateState.AchievementsSciFi] = "Driving Champion";
        mText[(int)TranslateState.AchievementsSciFiInfo] = "Unlock 25 levels in F1";
        mText[(int)TranslateState.AchievementsSciFiSuccessful] = "25 levels unlocked in F1";

        mText[(int)TranslateState.AchievementsRobots] = "Best of the best";
        mText[(int)TranslateState.AchievementsRobotsInfo] = "Unlock 25 levels in Baby Road";
        mText[(int)TranslateState.AchievementsRobotsSuccessful] = "25 levels unlocked in Baby Road";

        // Numbers in these texts, such as 100 levels or 12 cars, are plain text and are not filled
        // in from values.
        mText[(int)TranslateState.AchievementsPremiumLevel] = "Perfectionist";
        mText[(int)TranslateState.AchievementsPremiumLevelInfo] = "Finish 100 Premium levels";
        mText[(int)TranslateState.AchievementsPremiumLevelSuccessful] = "100 Premium levels finished";

        mText[(int)TranslateState.AchievementsCollector] = "Collector";
        mText[(int)TranslateState.AchievementsCollectorInfo] = "Unlock 12 cars";
        mText[(int)TranslateState.AchievementsCollectorSuccessful] = "12 cars unlocked";

        mText[(int)TranslateState.AchievementsSundayDriver] = "Sunday driver";
        mText[(int)TranslateState.AchievementsSundayDriverInfo] = "Use the Driving School 25 times";
        mText[(int)TranslateState.AchievementsSundayDriverSuccessful] = "Driving School used 25 times";

        mText[(int)TranslateState.AchievementsHotHead] = "Hothead";
        mText[(int)TranslateState.AchievementsHotHeadInfo] = "Skip a level 10 times";
        mText[(int)TranslateState.AchievementsHotHeadSuccessful] = "A level was skipped 10 times";

        mText[(int)TranslateState.AchievementsLongDistanceRunner] = "Long distance runner";
        mText[(int)TranslateState.AchievementsLongDistanceRunnerInfo] = "Travel a total of 2,000 m";
        mText[(int)TranslateState.AchievementsLongDistanceRunnerSuccessful] = "A total of 2,000 m was travelled";

        // Product entries pair a title with a description; Driving School and skip level each have
        // one title and two pack descriptions, one for the smaller pack and one for the larger.
        mText[(int)TranslateState.ProductRemoveAds] = "Deactivate ads";
        mText[(int)TranslateState.ProductRemoveAdsDesc] = "Deactivating ads in the game.";

        mText[(int)TranslateState.ProductDrivingSchool] = "Driving School";
        mText[(int)TranslateState.ProductDrivingSchool1] = "Purchase 10 x Driving School.";
        mText[(int)TranslateState.ProductDrivingSchool2] = "Purchase 100 x Driving School.";

        mText[(int)TranslateState.ProductSkipLevel] = "Skip level";
        mText[(int)TranslateState.ProductSkipLevel1] = "Purchase 5 x skip level.";
        mText[(int)TranslateState.ProductSkipLevel2] = "Purchase 50 x skip level.";


        // The newline splits the hint over two lines.
        mText[(int)TranslateState.DescriptorText] = "Level too difficult?\nUse the L to go slower.";
        // The tutorial hints end without a full stop; TestEndLine flags a translation that adds
        // one where the Polish reference lacks it.
        mText[(int)TranslateState.TutorialTap] = "Tap anywhere to turn";
        mText[(int)TranslateState.TutorialSlow] = "Tap anywhere to slow down";
        mText[(int)TranslateState.TutorialSwap] = "Tap anywhere to change lanes";
    }
}
