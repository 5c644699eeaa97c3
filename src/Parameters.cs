/*
 * Gives static access to one settings asset, which is loaded from Resources at "Data/Parameters"
 * the first time any section is read. The sections cover camera and driving, UI, audio, cars,
 * worlds, social services, the Numbers object list and publishing. Reset unloads the asset and its
 * world assets so that the next read loads a fresh copy. The small serializable classes below are
 * those sections as edited in the inspector.
 */
using System.Collections.Generic;
using UnityEngine;

//--------------------------------------------------------------
[CreateAssetMenu(fileName = "Parameters", menuName = "Game/Parameters", order = 1)]
public class Parameters : ScriptableObject
//--------------------------------------------------------------
{
	// STATIC

	static Parameters instance;

	/// <summary>
	/// If the asset isn't at that Resources path, Load returns null, and each section getter then
	/// throws on the null instance.
	/// </summary>
	static Parameters Instance { get { return instance ?? (instance = Resources.Load<Parameters>("Data/Parameters")); } }
	static public MainData Main { get { return Instance.main; } }
	static public UIData UI { get { return Instance.ui; } }
	static public AudioData Audio { get { return Instance.audio; } }
    static public List<CarData> Cars { get { return Instance.cars; } }
	static public List<WorldData> Worlds { get { return Instance.worlds; } }
	static public SocialData Social { get { return Instance.social; } }
	static public List<GameObject> Numbers { get { return Instance.numbers; } }
	static public PublishData Publish { get { return Instance.publish; } }

	// CLASS

	[Header("Statyczny dostep do parametrów w grze")]
	[Space]

	[SerializeField] MainData main;
	[SerializeField] UIData ui;
	[SerializeField] AudioData audio;
	[SerializeField] List<CarData> cars;
	[SerializeField] List<WorldData> worlds;
	[SerializeField] SocialData social;
    [SerializeField] List<GameObject> numbers;
	[SerializeField] PublishData publish;

	/// <summary>
	/// Does nothing when nothing is loaded. It unloads the world assets first, reading Worlds while
	/// the instance is still cached, then the settings asset, then clears the cache so the next
	/// access reloads.
	/// </summary>
	static public void Reset()
	{
		if (instance != null)
		{
			foreach (WorldData w in Worlds)
				Resources.UnloadAsset(w);

			Resources.UnloadAsset(instance);

			instance = null;

			Resources.UnloadUnusedAssets();
		}
	}

	/// <summary>
	/// Returns the first world whose Type matches, or null when none does.
	/// </summary>
	static public WorldData GetWorld(WorldType type)
	{
		foreach (WorldData w in Worlds)
			if (w.Type == type)
				return w;

		return null;
	}
}

[System.Serializable]
public class PublishData
{
	public bool Done = false;
}

[System.Serializable]
public class MainData
{
	/// <summary>
	/// Initializers are only defaults for new assets; values stored in the Parameters asset replace
	/// them when Unity deserializes it.
	/// </summary>
	[Space]
	public float CameraSpeedForwardPosition = 20;
	public float CameraSpeedUpPosition = 10;
	public float CameraSpeedRotation = 8;
	public float CameraLookAngle = 70;

	[Space]
	public float CameraPositionNear = 80;
	public float CameraPositionNormal = 100;
	public float CameraPositionFar = 120;

	public float CameraRotationSmall = 0.2f;
	public float CameraRotationMedium = 0.4f;
	public float CameraRotationHard = 0.6f;

	public float DrivingCourseSpeed = 0.7f;
	public BezierSpline[] SplinesDefault;
	public float WheelAngle = 30f;

	[Space]
	public float CameraRotationNone = 0f;

	[Space]
	public float RunDelay = 0.5f;
	public float CarBraking = 5;
	public float CarStoping = 20;

	[Space]
	public GameObject DrivingCourseCar;
	public GameObject SignStop;
	[Space]
	public GameObject TutorialBox;

	[Space]
	public int ScorePoint = 5;
	public int ScoreRoad = 100;

	public float DistanceCorrection = 0.25f;

	[Space]
	public Vector3 RoadResizeNumber = new Vector3(0.7f, 0.7f, 0.7f);

	[Space]
	public int TrackFailedFirst = 3;
	public int TrackFailed = 5;
	public int TrackFailedShow = 5;

	[Space]
	public int AdsTime = 180;
}

[System.Serializable]
public class UIData
{
	[Space]
	public Color LevelColorTextCollected;
	public Color LevelColorCollected;
	public Color LevelColorCollectedPressed;

	[Space]
	public Color WhiteColor;
	public Color WhiteAlphaColor;
	public Color TextColor;
	public Color PointsColor;
	public Color LockedCarColor;

	[Space]
	public Color FinishWorld;

	[Space]
	public Material GrayscaleMaterial;

	public float ShowMenuTime = 0.9f;
	public float ShowHideTime = 0.3f;
	public float ShowHideChangeTime = 0.1f;
	public float ShowLevelTime = 0.3f;
	public float ShowRestartDelayTime = 0.5f;
	public float ShowNoAdsTime = 0.3f;
	public float ShowUnlockedTime = 0.5f;
	public float PresentUnlockedTime = 2f;
}

[System.Serializable]
public class AudioData
{
	public UnityEngine.Audio.AudioMixer Mixer;
	public UnityEngine.Audio.AudioMixerGroup MixerMusic;
	public UnityEngine.Audio.AudioMixerGroup MixerSounds;

	[Space]
	public AudioClip ButtonClick;

	public AudioClip CrossingBabyRoad;
	public AudioClip CrossingCity;
	public AudioClip CrossingOffRoad;

	public AudioClip Start;
	public AudioClip Collect;

	public AudioClip NewLevel;

	public AudioClip Fail;
}

[System.Serializable]
public class SocialData
{
	public List<LeaderboardData> Leaderboards;
	public List<AchievementData> Achievements;
}

[System.Serializable]
public class LeaderboardData
{
	public string Name;

	public LeaderboardType Type;

	/// <summary>
	/// Private and without SerializeField, so it isn't stored in the asset and must be assigned at
	/// runtime.
	/// </summary>
	string id;

	public string Id { set { id = value; } get { return id; } }
}

[System.Serializable]
public class AchievementData
{
	public string Name;

	public AchievementType Type;
	public int Total;

	string id;
	/// <summary>
	/// Also not serialized, so it starts at 0 each run and has to be set at runtime.
	/// </summary>
	int count;

	public string Id { set { id = value; } get { return id; } }
	public int Count { set { count = value; } get { return count; } }
	/// <summary>
	/// Count as a rounded whole percentage of Total, e.g. Count 1 of Total 3 gives 33.3, which
	/// rounds to 33.
	/// </summary>
	public int Percentage { get { return Mathf.RoundToInt(100f * ((float)Count / Total)); } }
}
