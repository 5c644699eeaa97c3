/*
 * Keys for localized texts. Each primary key takes an implicit value in declaration order, and
 * Count is the number of primary keys that come before it. The members below None are aliases,
 * named after the English texts. Each alias is assigned an earlier key explicitly, so it shares
 * that key's value and adds no new slot. Because two names share each of those values, ToString on
 * such a value may return either name, so code should compare values rather than names.
 */
#region Using

using UnityEngine;
using System;

#endregion

public enum TranslateState
{
	/// <summary>
	/// Value 0, so a default or uninitialized TranslateState is Empty.
	/// </summary>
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
	TutorialTapHighway,

	// Count
	Count,

	// None
	None,

	// The English texts' names for the keys above
	Information1 = ShortInfo,
	Information2 = Info,
	Information3 = Keys,
	SoundOn = Sounds,
	ShadowOn = Shadow,
	Score = StatisticsScore,
	Distance = StatisticsDistance,
	CollectedItems = StatisticsPoints,
	DrivingSchool = DrivingCourse,
	ProgressLevel = Progress,
	World_City = WorldCity,
	/// <summary>
	/// The aliases map old English names onto the current keys as written, so Beach maps to
	/// OffRoad, SciFi to F1 and Robots to Baby.
	/// </summary>
	World_Beach = WorldOffRoad,
	World_SciFi = WorldF1,
	World_Robots = WorldBaby,
	UnlockWorldAds1 = WorldAds,
	UnlockWorldAds2 = WorldUnlock,
	UnlockWorldLevel = WorldLevelUnlock,
	UnlockCarAds = CarAds,
	UnlockCarLevel = CarLevelUnlock,
	AdsAlert = NoAds,
	Connexion = Connecting,
	ShareDialog = FacebookInvitation,
	InviteDialog = FacebookInvitationTitle,
	LeaderboardScore = LeaderboardHighscore,
	LeaderboardCollected = LeaderboardPoints,
	LeaderboardsPremiumLevel = LeaderboardLevelsPremium,
	AchievementsNewBorn = AchievementScore,
	AchievementsNewBornInfo = AchievementScoreInfo,
	AchievementsNewBornSuccessful = AchievementScoreInfoDone,
	AchievementsPro = AchievementPoints,
	AchievementsProInfo = AchievementPointsInfo,
	AchievementsProSuccessful = AchievementPointsInfoDone,
	AchievementsCity = AchievementLevelsCity,
	AchievementsCityInfo = AchievementLevelsCityInfo,
	AchievementsCitySuccessful = AchievementLevelsCityInfoDone,
	AchievementsBeach = AchievementLevelsOffRoad,
	AchievementsBeachInfo = AchievementLevelsOffRoadInfo,
	AchievementsBeachSuccessful = AchievementLevelsOffRoadInfoDone,
	AchievementsSciFi = AchievementLevelsF1,
	AchievementsSciFiInfo = AchievementLevelsF1Info,
	AchievementsSciFiSuccessful = AchievementLevelsF1InfoDone,
	AchievementsRobots = AchievementLevelsBaby,
	AchievementsRobotsInfo = AchievementLevelsBabyInfo,
	AchievementsRobotsSuccessful = AchievementLevelsBabyInfoDone,
	AchievementsPremiumLevel = AchievementLevelsPremium,
	AchievementsPremiumLevelInfo = AchievementLevelsPremiumInfo,
	AchievementsPremiumLevelSuccessful = AchievementLevelsPremiumInfoDone,
	AchievementsCollector = AchievementCars,
	AchievementsCollectorInfo = AchievementCarsInfo,
	AchievementsCollectorSuccessful = AchievementCarsInfoDone,
	AchievementsSundayDriver = AchievementDrivingCourse,
	AchievementsSundayDriverInfo = AchievementDrivingCourseInfo,
	AchievementsSundayDriverSuccessful = AchievementDrivingCourseInfoDone,
	AchievementsHotHead = AchievementSkipLevel,
	AchievementsHotHeadInfo = AchievementSkipLevelInfo,
	AchievementsHotHeadSuccessful = AchievementSkipLevelInfoDone,
	AchievementsLongDistanceRunner = AchievementDistance,
	AchievementsLongDistanceRunnerInfo = AchievementDistanceInfo,
	AchievementsLongDistanceRunnerSuccessful = AchievementDistanceInfoDone,
	ProductRemoveAds = PaymentNoAdsName,
	ProductRemoveAdsDesc = PaymentNoAdsInfo,
	ProductDrivingSchool = PaymentDrivingCourseName,
	ProductDrivingSchool1 = PaymentDrivingCourse1Info,
	ProductDrivingSchool2 = PaymentDrivingCourse2Info,
	ProductSkipLevel = PaymentSkipLevelName,
	ProductSkipLevel1 = PaymentSkipLevel1Info,
	ProductSkipLevel2 = PaymentSkipLevel2Info,
	DescriptorText = TutorialDrivingCourse,
	TutorialTap = TutorialTapTurn,
	TutorialSlow = TutorialTapStop,
	TutorialSwap = TutorialTapHighway
}
