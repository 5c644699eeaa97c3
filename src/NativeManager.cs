/*
 * Connects the game to the native social layer through UnityNative, on iPhone and Android builds
 * only. Init registers four event handlers, assigns the leaderboard and achievement ids, and then
 * starts UnityNative. On activation it reconnects a player who connected before. On connection it
 * marks the player as social and pushes four leaderboard values. When achievements load, it sets
 * each stored percentage and submits them all in one batch.
 */
using UnityEngine;

public class NativeManager
{
	public static void Init()
	{
		// Every other platform, the editors included, returns before any handler is set or
		// UnityNative.Init runs.
		if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
		{
			return;
		}
		UnityNative.SetEventActivate(OnUnityActivate);
		UnityNative.SetEventSocialConnected(OnSocialConnected);
		UnityNative.SetEventSocialConnectionChange(OnSocialConnectionChange);
		UnityNative.SetEventAchievementsLoaded(OnAchievementsLoaded);
		// Ids are assigned before UnityNative.Init, so the handlers find them in place.
		SetAchievementsId();

		UnityNative.Init();
	}

	static void OnUnityActivate()
	{
		// Social only becomes true in OnSocialConnected, so this reconnects only after an earlier
		// connection.
		if (Game.Player.Social)
		{
			UnityNative.ConnectToSocial();
		}
	}

	static void OnSocialConnected()
	{
		Game.Player.Social = true;
		SocialManager.SubmitLeaderboard(LeaderboardType.Score, Game.Player.Score);
		SocialManager.SubmitLeaderboard(LeaderboardType.Points, Game.Player.Points);
		SocialManager.SubmitLeaderboard(LeaderboardType.Distance, Game.Player.Distance);
		SocialManager.SubmitLeaderboard(LeaderboardType.LevelsPremium, Game.Player.LevelsPremium);
	}

	static void OnSocialConnectionChange()
	{
		CanvasUI.GetPanel<PanelSocial>().RefreshButtons();
	}

	static void OnAchievementsLoaded()
	{
		foreach (AchievementData achievement in Parameters.Social.Achievements)
		{
			// Entries with an empty Id are skipped rather than sent.
			if (achievement.Id != string.Empty)
			{
				UnityNative.SetAchievement(achievement.Id, achievement.Percentage);
			}
		}

		// A single submit after all the SetAchievement calls sends them together.
		UnityNative.SubmitAchievements();
	}

	static void SetAchievementsId()
	{
		// Ids are only assigned on Android and the macOS editor; on iPhone the ids already in
		// Parameters.Social are kept.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.OSXEditor)
		{
			SocialManager.GetLeaderboard(LeaderboardType.Score).Id = "YOUR_LEADERBOARD_SCORE_ID";
			SocialManager.GetLeaderboard(LeaderboardType.Distance).Id = "YOUR_LEADERBOARD_DISTANCE_ID";
			SocialManager.GetLeaderboard(LeaderboardType.Points).Id = "YOUR_LEADERBOARD_POINTS_ID";
			SocialManager.GetLeaderboard(LeaderboardType.LevelsPremium).Id = "YOUR_LEADERBOARD_LEVELS_PREMIUM_ID";

			SocialManager.GetAchievement(AchievementType.Score).Id = "YOUR_ACHIEVEMENT_SCORE_ID";

			SocialManager.GetAchievement(AchievementType.Points).Id = "YOUR_ACHIEVEMENT_POINTS_ID";

			SocialManager.GetAchievement(AchievementType.Distance).Id = "YOUR_ACHIEVEMENT_DISTANCE_ID";

			SocialManager.GetAchievement(AchievementType.LevelsPremium).Id = "YOUR_ACHIEVEMENT_LEVELS_PREMIUM_ID";

			SocialManager.GetAchievement(AchievementType.LevelsCity).Id = "YOUR_ACHIEVEMENT_LEVELS_CITY_ID";

			SocialManager.GetAchievement(AchievementType.LevelsOffRoad).Id = "YOUR_ACHIEVEMENT_LEVELS_OFFROAD_ID";

			SocialManager.GetAchievement(AchievementType.LevelsF1).Id = "YOUR_ACHIEVEMENT_LEVELS_F1_ID";

			SocialManager.GetAchievement(AchievementType.LevelsBaby).Id = "YOUR_ACHIEVEMENT_LEVELS_BABY_ID";

			SocialManager.GetAchievement(AchievementType.Cars).Id = "YOUR_ACHIEVEMENT_CARS_ID";

			SocialManager.GetAchievement(AchievementType.DrivingCourse).Id = "YOUR_ACHIEVEMENT_DRIVING_COURSE_ID";

			SocialManager.GetAchievement(AchievementType.SkipLevel).Id = "YOUR_ACHIEVEMENT_SKIP_LEVEL_ID";
		}
	}
}
