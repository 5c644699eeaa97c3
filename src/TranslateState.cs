#region Using

using UnityEngine;
using System;

#endregion

/// <summary>
/// Keys passed to Localization.Get. Empty is zero. Count sits after the last real key, so its value
/// equals the number of keys before it. None comes after Count. Inserting a member renumbers every
/// member after it.
/// </summary>
public enum TranslateState
{
	Empty,

	// Info
	ShortInfo,
	Info,
	Keys,
	Loading,

	//// = MENU
	Options,
	Sounds,
	Shadow,
	RemoveAds,
	Statistics,

	StatisticsScore,
	StatisticsDistance,
	StatisticsPoints,

	MoreGames,

	//// = SHOP

	Shop,
	DrivingCourse,
	SkipLevel,
	Progress,

	//// = Worlds

	WorldCity,
	WorldOffRoad,
	WorldF1,
	WorldBaby,
	WorldAds,
	WorldUnlock,
	WorldLevelUnlock,

	//// = Cars

	CarAds,
	CarLevelUnlock,

	//// == Advertising

	NoAds,

	//// == Social

	Leaderboards,
	Achievements,

	SignIn,
	SignOut,

	Connecting,
	Restore,

	FacebookInvitation,
	FacebookInvitationTitle,

	//// == Leaderboard

	LeaderboardHighscore,
	LeaderboardDistance,
	LeaderboardPoints,
	LeaderboardLevelsPremium,

	//// == Achievements

	AchievementScore,
	AchievementScoreInfo,
	AchievementScoreInfoDone,

	AchievementPoints,
	AchievementPointsInfo,
	AchievementPointsInfoDone,

	AchievementLevelsCity,
	AchievementLevelsCityInfo,
	AchievementLevelsCityInfoDone,
	
	AchievementLevelsOffRoad,
	AchievementLevelsOffRoadInfo,
	AchievementLevelsOffRoadInfoDone,
	
	AchievementLevelsF1,
	AchievementLevelsF1Info,
	AchievementLevelsF1InfoDone,
	
	AchievementLevelsBaby,
	AchievementLevelsBabyInfo,
	AchievementLevelsBabyInfoDone,

	AchievementLevelsPremium,
	AchievementLevelsPremiumInfo,
	AchievementLevelsPremiumInfoDone,

	AchievementCars,
	AchievementCarsInfo,
	AchievementCarsInfoDone,

	AchievementDrivingCourse,
	AchievementDrivingCourseInfo,
	AchievementDrivingCourseInfoDone,

	AchievementSkipLevel,
	AchievementSkipLevelInfo,
	AchievementSkipLevelInfoDone,

	AchievementDistance,
	AchievementDistanceInfo,
	AchievementDistanceInfoDone,

	//// == Payments

	PaymentNoAdsName,
	PaymentNoAdsInfo,

	PaymentDrivingCourseName,
	PaymentDrivingCourse1Info,
	PaymentDrivingCourse2Info,

	PaymentSkipLevelName,
	PaymentSkipLevel1Info,
	PaymentSkipLevel2Info,

	//// == Tutorial

	TutorialDrivingCourse,
	TutorialTapTurn,
	TutorialTapStop,
	/// <summary>
	/// New keys go above Count so that Count stays the key total.
	/// </summary>
	TutorialTapHighway,

	// Count
	Count,

	// None
	None
}
