/*
 * Achievement categories: score, points, distance, per-world level counts, cars, and shop items.
 */
#region Using

using UnityEngine;

#endregion

public enum AchievementType
{
	Score,
	Points,
	Distance,

	LevelsPremium,
	LevelsCity,
	LevelsOffRoad,
	LevelsF1,
	LevelsBaby,

	Cars,

	DrivingCourse,
	SkipLevel
}
