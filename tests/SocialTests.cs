/*
 * Checks Google Play sign-in and the scores and achievements sent to the device. Every call to the
 * device is recorded as a string in AndroidDevice.Calls. DeviceAnswers fakes the device's replies
 * by sending an onGooglePlay message to the UnityNative object. Sending depends on state: scores
 * go out only after "Connected", achievements only after "AchievementsLoaded".
 */
using UnityEngine;
using Xunit;

public class SocialTests
{
    static void DeviceAnswers(string answer) => GameObject.Find("UnityNative").SendMessage("onGooglePlay", answer);

    [Fact]
    public void SignInConnectsAndTheScoresReachTheDevice()
    {
        var play = new Play();
        play.Click("SocialButton");
        Assert.Equal("Sign in", Play.Text("SignText"));
        Assert.False(Host.Reachable(Host.FindButton("AchievementsButton", 1)));
        // Waiting 0 catches "Connecting..." before the device replies.
        play.Click("SignButton", wait: 0);
        Assert.Equal("Connecting...", Play.Text("ConnectingText"));
        Assert.Contains("GooglePlayConnect()", AndroidDevice.Calls);

        // Once connected, the current scores of 0 are submitted, and SubmitAchievements is the
        // last call.
        play.Wait(0.1f);
        Assert.True(Game.Player.Social);
        Assert.Equal("Sign out", Play.Text("SignText"));
        // The connecting text is gone, so Text returns null.
        Assert.Null(Play.Text("ConnectingText"));
        Assert.Contains("SubmitScore(YOUR_LEADERBOARD_SCORE_ID, 0)", AndroidDevice.Calls);
        Assert.Contains("SubmitScore(YOUR_LEADERBOARD_LEVELS_PREMIUM_ID, 0)", AndroidDevice.Calls);
        Assert.Equal("SubmitAchievements()", AndroidDevice.Calls[AndroidDevice.Calls.Count - 1]);
        play.Click("AchievementsButton");
        play.Click("LeaderboardsButton");
        Assert.Contains("ShowAchievements()", AndroidDevice.Calls);
        Assert.Contains("ShowLeaderboards()", AndroidDevice.Calls);

        play.Click("SignButton");
        Assert.False(Game.Player.Social);
        Assert.Contains("GooglePlayDisconnect()", AndroidDevice.Calls);
        Assert.Equal("Sign in", Play.Text("SignText"));
    }

    [Fact]
    public void RoadsSubmitOnlyWhenConnectedAndAchievementsOnlyOnceLoaded()
    {
        var play = Play.CrashOnSecondLevel();
        // Without a connection, nothing has been submitted.
        Assert.DoesNotContain(AndroidDevice.Calls, call => call.StartsWith("Submit"));

        DeviceAnswers("Connected");
        // Clearing the calls leaves only what follows for the checks below.
        AndroidDevice.Calls.Clear();
        play.Click("RestartButton");
        play.Crash("TurnRight");
        Assert.Contains("SubmitScore(YOUR_LEADERBOARD_SCORE_ID, " + Game.Player.Score + ")", AndroidDevice.Calls);
        // When connected but without loaded achievements, the score is sent and achievements are
        // held.
        Assert.DoesNotContain(AndroidDevice.Calls, call => call.StartsWith("SubmitAchievement("));

        DeviceAnswers("AchievementsLoaded");
        // Loading achievements sets City's to 67, from 2 of 3 levels reached (66.7 rounded).
        Assert.Contains("SetAchievement(YOUR_ACHIEVEMENT_LEVELS_CITY_ID, 67)", AndroidDevice.Calls);
        Assert.Equal("SubmitAchievements()", AndroidDevice.Calls[AndroidDevice.Calls.Count - 1]);
        play.Click("RestartButton");
        play.Crash("TurnRight");
        Assert.Contains("SubmitAchievement(YOUR_ACHIEVEMENT_LEVELS_CITY_ID, 67)", AndroidDevice.Calls);
    }

    [Fact]
    public void CompletedAchievementIsNotSentAgain()
    {
        new Play();
        DeviceAnswers("Connected");
        DeviceAnswers("AchievementsLoaded");
        AndroidDevice.Calls.Clear();
        SocialManager.SubmitAchievement(AchievementType.LevelsBaby, 3);
        SocialManager.SubmitAchievement(AchievementType.LevelsBaby, 3);
        // A completed achievement is sent once; the repeat adds no call.
        Assert.Equal(new[] { "SubmitAchievement(YOUR_ACHIEVEMENT_LEVELS_BABY_ID, 100)" }, AndroidDevice.Calls);
    }

    [Fact]
    public void SignedInPlayerIsReconnectedAtStart()
    {
        var play = new Play();
        Assert.DoesNotContain("GooglePlayConnect()", AndroidDevice.Calls);
        DeviceAnswers("Connected");
        Program.Run("pause");

        new Play(play.DataPath);
        Assert.Contains("GooglePlayConnect()", AndroidDevice.Calls);
        // The player signed in before "pause", so the next start reconnects, and "Unavailable"
        // drops the state to Disconnected.
        Assert.Equal(SocialConnectionState.Connected, UnityNative.mSocialConnection);
        DeviceAnswers("Unavailable");
        Assert.Equal(SocialConnectionState.Disconnected, UnityNative.mSocialConnection);
    }
}
