/*
 * Panel for a locked world that is unlocked by watching rewarded videos. Set stores the world data
 * and fills in its icons and texts; it must be called before the panel is shown, because
 * AdsClicked and AdsFinished read worldData. Each completed video raises the world's watched-ad
 * count, saves, and refreshes the progress text. Once the count reaches the required number, the
 * world is marked unlocked and the panel returns to the menu.
 */
#region Using
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
#endregion

public class PanelWorld : Panel
{
	#region Variables

	[Serializable()]
	public class UIItems
	{
		public Image WorldImage = null;
		public Image PointImage = null;

		public TextMeshProUGUI AdsInfoText = null;
		public TextMeshProUGUI AdsCountText = null;

		public TextMeshProUGUI LevelUnlockInfoText = null;
		public TextMeshProUGUI LevelUnlockText = null;

		public Button AdsButton = null;
		public Button BackButton = null;

		[Space()]
		public RectTransform Content = null;
		public RectTransform Down = null;
		public CanvasGroup Group = null;
	}
	public UIItems References = null;

	private WorldData worldData = null;

	#endregion

	#region Unity

	protected override void Awake()
	{
		base.Awake();

		References.AdsInfoText.text = Localization.Get(TranslateState.WorldAds);
		References.LevelUnlockInfoText.text = Localization.Get(TranslateState.WorldLevelUnlock);

		References.AdsButton.onClick.AddListener(AdsClicked);
		References.BackButton.onClick.AddListener(BackClicked);
	}

	protected override void Start()
	{
		base.Start();

		SetPosition(References.Content, References.Down);
	}

	#endregion

	#region Methods

	public void Set(WorldData data)
	{
		worldData = data;

		References.WorldImage.sprite = worldData.MenuIcon;
		// SetNativeSize lets the image take the sprite's own pixel size, so icons of different
		// sizes are not stretched.
		References.WorldImage.SetNativeSize();

		References.PointImage.sprite = worldData.PointsInterfaceIcon;
		References.PointImage.SetNativeSize();

		References.AdsCountText.text = worldData.AdsInfo;
		References.LevelUnlockText.text = worldData.WorldLevelInfo;
	}

	protected override void OnShow()
	{
		base.OnShow();

		References.AdsButton.interactable = true;

		MovingIn(References.Content, References.Down);

		References.Group.blocksRaycasts = true;
	}

	private void AdsClicked()
	{
		AudioManager.PlaySoundClick();

		if (AdsManager.IsVideoRewardedAvailable() == true)
		{
			// Stays disabled until AdsFinished, so a second video cannot be started while one is
			// playing.
			References.AdsButton.interactable = false;

			AdsManager.ShowVideoRewarded(AdsFinished);

			AnalyticsManager.WorldAds(worldData.Type);
		}
		else
		{
			CanvasUI.GetPanel<PanelNoAds>().Show();

			AnalyticsManager.WorldNoAds(worldData.Type);
		}
	}

	/// <summary>
	/// Worked example: UnlockAds 3 and ShowedAds 2. A finished video makes 3, the label refreshes,
	/// 3 &gt;= 3 sets Unlocked and the panel slides back to the menu. A false result changes
	/// nothing except re-enabling the button.
	/// </summary>
	private void AdsFinished(bool result)
	{
		if (result == true)
		{
			worldData.ShowedAds++;

			Game.Save();

			References.AdsCountText.text = worldData.AdsInfo;

			if (worldData.ShowedAds >= worldData.UnlockAds)
			{
				worldData.Unlocked = true;

				MovingOut(CanvasUI.GetPanel<PanelMenu>(), References.Content, References.Down);
			}
		}

		References.AdsButton.interactable = true;
	}

	private void BackClicked()
	{
		AudioManager.PlaySoundClick();
		MovingOut(CanvasUI.GetPanel<PanelMenu>(), References.Content, References.Down);

		References.Group.blocksRaycasts = false;
	}

	#endregion
}
