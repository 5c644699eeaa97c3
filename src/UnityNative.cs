using System;
using UnityEngine;
using UnityEngine.Purchasing;
#if UNITY_IOS
#elif UNITY_ANDROID
#endif

public class UnityNative : MonoBehaviour
{
	public delegate void EventUnityNative();
	public delegate void EventUnityNativeData(string data);
	public delegate void EventUnityNativeDetails(string data1, string data2);
    public delegate void EventUnityNativeList(string[] data);
    private static EventUnityNative onEventActivate;
	private static EventUnityNative onEventSocialConnected;
	private static EventUnityNative onEventSocialConnectionChange;
	private static EventUnityNative onEventAchievementsLoaded;

	public static string mInternalPath = string.Empty;
	public static string mExternalPath = string.Empty;
	public static SocialConnectionState mSocialConnection = SocialConnectionState.Disconnected;
	public static bool mAchievementsLoaded = false;
    
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
    
	void Start()
	{
		SetConnection(SocialConnectionState.Disconnected);
		if (onEventActivate != null)
		{
			onEventActivate();
		}
	}

	public static void Init()
	{
		SetConnection(SocialConnectionState.Disconnected);
		new GameObject("UnityNative").AddComponent<UnityNative>();
	}
	
	public static void SetEventActivate(EventUnityNative evt) { onEventActivate = evt; }
	public static void SetEventSocialConnected(EventUnityNative evt) { onEventSocialConnected = evt; }
	public static void SetEventSocialConnectionChange(EventUnityNative evt) { onEventSocialConnectionChange = evt; }
	public static void SetEventAchievementsLoaded(EventUnityNative evt) { onEventAchievementsLoaded = evt; }

	private static void SetConnection(SocialConnectionState connection)
	{
		mSocialConnection = connection;
		if (onEventSocialConnectionChange != null)
		{
			onEventSocialConnectionChange();
		}
	}

	public static bool	IsConnectedToSocial()																		{ return mSocialConnection == SocialConnectionState.Connected ? true : false;		}
	public static void	GetInternalPath()																			{ Bridge("GetInternalPath");													}
	public static void	GetExternalPath()																			{ Bridge("GetExternalPath");													}
	public static void	ShowLeaderboards()																			{ Bridge("ShowLeaderboards");													}
	public static void	ShowAchievements()																			{ Bridge("ShowAchievements");													}
    public static void	SubmitScore(string id, int score)															{ if(IsConnectedToSocial()) Bridge("SubmitScore", id, score.ToString());		}
    public static void	SubmitAchievement(string id, int value)														{ if(IsConnectedToSocial() && mAchievementsLoaded) Bridge("SubmitAchievement", id, value.ToString());	}
	public static void	ConnectToSocial()																			{ SetConnection(SocialConnectionState.Connecting); BridgePlatform("GooglePlayConnect", "GameCenterConnect");	}
	public static void	DisconnectFromSocial()																		{ SetConnection(SocialConnectionState.Disconnected); BridgePlatform("GooglePlayDisconnect",  "GameCenterDisconnect");	}
	public static void	ShowLeaderboard(string id)																	{ Bridge("ShowLeaderboard", id);												}
	public static void	SetAchievement(string id, int value)														{ Bridge("SetAchievement", id, value.ToString());								}
	public static void	SubmitAchievements()																		{ Bridge("SubmitAchievements");													}
	public static void	RevealAchievement(string id)																{ Bridge("RevealAchievement", id);												}


	private void			onInternalPath(string path)																{ mInternalPath = path;															}
	private void			onExternalPath(string path)																{ mExternalPath = path;														}
	private void			onGooglePlay(string data)																	{ onConnectedToSocial(data);													}
	private void			onGameCenter(string data)																	{ onConnectedToSocial(data);													}
	private void 			onConnectedToSocial(string data)
	{
		switch (data)
		{
			case "Unavailable": SetConnection(SocialConnectionState.Disconnected); break;
			case "Connected": SetConnection(SocialConnectionState.Connected); if (onEventSocialConnected != null) onEventSocialConnected(); break;
			case "Disconnected": SetConnection(SocialConnectionState.Disconnected); break;
			case "AchievementsLoaded": mAchievementsLoaded = true; if (onEventAchievementsLoaded != null) onEventAchievementsLoaded(); break;
		}
	}
	private void			onMessage(string data)																		{ Debug.Log(data);																}

	public static void		BridgePlatform(string methodNameAndroid, string methodNameiOS, params object[] args)		{ if (methodNameAndroid != string.Empty) Bridge(methodNameAndroid, args);		}

	public static void 		Bridge(string methodName, params object[] args)
	{
		try
		{
    		AndroidJavaClass 	unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
    		AndroidJavaObject 	activity 	= unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			
			activity.Call ("runOnUiThread", new AndroidJavaRunnable(() => { activity.Call(methodName, args); }));
		}
		catch (Exception e)
		{
			Debug.LogWarning(e.Message);
		}
	}
}
