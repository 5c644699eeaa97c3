/*
 * Leaderboard categories; a subset of the achievement categories, ending at premium levels.
 */
#region Using

using UnityEngine;

#endregion

public enum LeaderboardType
{
	Score,
	Points,
	Distance,
	LevelsPremium
}
