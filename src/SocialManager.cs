/// <summary>
/// Tracks achievement progress counts in Parameters.Social and sends leaderboard scores and
/// achievement progress through UnityNative. Init copies the player's saved values into the counts
/// without submitting anything. RoadFinished pushes the current totals. NativeManager later submits
/// the loaded percentages once achievements load. Lookups scan the configured lists by type and
/// return the first match or null, and each submit does nothing when its type is not configured.
/// Level achievements use the world's Last value plus one: a Last of 4 gives a count of 5.
/// </summary>
public class SocialManager
{
	public static void Init()
	{
		SetAchievement(AchievementType.Score, Game.Player.Score);
		SetAchievement(AchievementType.Distance, Game.Player.Distance);
		SetAchievement(AchievementType.Points, Game.Player.Points);
		SetAchievement(AchievementType.LevelsPremium, Game.Player.LevelsPremium);
		SetAchievement(AchievementType.LevelsCity, Game.Player.GetWorldLast(WorldType.CityRoad) + 1);
		SetAchievement(AchievementType.LevelsOffRoad, Game.Player.GetWorldLast(WorldType.OffRoad) + 1);
		SetAchievement(AchievementType.LevelsF1, Game.Player.GetWorldLast(WorldType.F1Road) + 1);
		SetAchievement(AchievementType.LevelsBaby, Game.Player.GetWorldLast(WorldType.BabyRoad) + 1);
		SetAchievement(AchievementType.Cars, Game.Player.UnlockedCars);
		SetAchievement(AchievementType.DrivingCourse, Game.Player.DrivingCoursesUsed);
		SetAchievement(AchievementType.SkipLevel, Game.Player.SkipLevelsUsed);
	}

	public static void RoadFinished()
	{
		int score = Game.Player.Score;
		SubmitLeaderboard(LeaderboardType.Score, score);
		SubmitAchievement(AchievementType.Score, score);

		int distance = Game.Player.Distance;
		SubmitLeaderboard(LeaderboardType.Distance, distance);
		SubmitAchievement(AchievementType.Distance, distance);

		int points = Game.Player.Points;
		SubmitLeaderboard(LeaderboardType.Points, points);
		SubmitAchievement(AchievementType.Points, points);

		if (Game.Player.LevelsPremiumSingle > 0)
		{
			int levels = Game.Player.LevelsPremium;
			SubmitLeaderboard(LeaderboardType.LevelsPremium, levels);
			SubmitAchievement(AchievementType.LevelsPremium, levels);
		}

		switch (Game.PlayerWorldData.Type)
		{
			case WorldType.CityRoad:
				SubmitAchievement(AchievementType.LevelsCity, Game.PlayerWorldData.Last + 1);
				break;
			case WorldType.OffRoad:
				SubmitAchievement(AchievementType.LevelsOffRoad, Game.PlayerWorldData.Last + 1);
				break;
			case WorldType.F1Road:
				SubmitAchievement(AchievementType.LevelsF1, Game.PlayerWorldData.Last + 1);
				break;
			case WorldType.BabyRoad:
				SubmitAchievement(AchievementType.LevelsBaby, Game.PlayerWorldData.Last + 1);
				break;
		}

		SubmitAchievement(AchievementType.Cars, Game.Player.UnlockedCars);
		SubmitAchievement(AchievementType.DrivingCourse, Game.Player.DrivingCoursesUsed);
		SubmitAchievement(AchievementType.SkipLevel, Game.Player.SkipLevelsUsed);
	}

	public static void SubmitLeaderboard(LeaderboardType type, int count)
	{
		LeaderboardData leaderboard = GetLeaderboard(type);
		if (leaderboard == null)
		{
			return;
		}

		UnityNative.SubmitScore(leaderboard.Id, count);
	}

	public static LeaderboardData GetLeaderboard(LeaderboardType type)
	{
		foreach (LeaderboardData data in Parameters.Social.Leaderboards)
		{
			if (data.Type == type)
			{
				return data;
			}
		}

		return null;
	}

	public static void SubmitAchievement(AchievementType type, int count)
	{
		AchievementData achievement = GetAchievement(type);
		if (achievement == null || achievement.Count >= achievement.Total)
		{
			return;
		}

		achievement.Count = count;
		UnityNative.SubmitAchievement(achievement.Id, achievement.Percentage);
	}

	public static void SetAchievement(AchievementType type, int count)
	{
		AchievementData achievement = GetAchievement(type);
		if (achievement == null)
		{
			return;
		}

		achievement.Count = count;
	}

	public static AchievementData GetAchievement(AchievementType type)
	{
		foreach (AchievementData data in Parameters.Social.Achievements)
		{
			if (data.Type == type)
			{
				return data;
			}
		}

		return null;
	}
}
