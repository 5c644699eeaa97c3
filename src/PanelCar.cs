/*
 * Shows one locked car and lets the player watch rewarded ads toward unlocking it. Set fills the
 * view from a CarData, which the click handlers later read. Each successful ad increments the view
 * count and saves. Once the count reaches the required number, the car is marked unlocked and the
 * view slides back to PanelCars. Back does the same slide without unlocking.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public class PanelCar : Panel
{
	public UIItems References;

	private CarData carData;

	[System.Serializable]
	public class UIItems
	{
		public Image CarImage;

		public TextMeshProUGUI AdsInfoText;
		public TextMeshProUGUI AdsCountText;
		public TextMeshProUGUI LevelUnlockInfoText;
		public TextMeshProUGUI LevelUnlockText;

		public Button AdsButton;
		public Button BackButton;

		[Space]
		public RectTransform Content;
		public RectTransform Down;
		public CanvasGroup Group;
	}

	protected override void Awake()
	{
		base.Awake();

		References.AdsInfoText.text = Localization.Get(TranslateState.CarAds);
		References.LevelUnlockInfoText.text = Localization.Get(TranslateState.CarLevelUnlock);

		References.AdsButton.onClick.AddListener(AdsClicked);
		References.BackButton.onClick.AddListener(BackClicked);
	}

	protected override void Start()
	{
		base.Start();
		// MovingIn's tweens start only at the end of the frame, so parking the content here still
		// lets a startup Show slide in from off-screen.
		SetPosition(References.Content, References.Down);
	}

	public void Set(CarData data)
	{
		carData = data;

		References.CarImage.sprite = carData.Icon;
		References.CarImage.SetNativeSize();
		References.AdsCountText.text = carData.AdsInfo;
		References.LevelUnlockText.text = carData.WorldLevelInfo;
	}

	protected override void OnShow()
	{
		base.OnShow();

		MovingIn(References.Content, References.Down);
		// Both flags are restored on every show, because a previous Back left raycasts blocked.
		References.AdsButton.interactable = true;
		References.Group.blocksRaycasts = true;
	}

	private void AdsClicked()
	{
		AudioManager.PlaySoundClick();

		if (AdsManager.IsVideoRewardedAvailable())
		{
			// Disabled while an ad plays. AdsFinished re-enables it whatever the result.
			References.AdsButton.interactable = false;

			AdsManager.ShowVideoRewarded(AdsFinished);

			AnalyticsManager.CarAds(carData.World, carData.Code);
		}
		else
		{
			CanvasUI.GetPanel<PanelNoAds>().Show();

			AnalyticsManager.CarNoAds(carData.World, carData.Code);
		}
	}

	private void AdsFinished(bool result)
	{
		if (result)
		{
			carData.ShowedAds++;
			Game.Save();

			References.AdsCountText.text = carData.AdsInfo;

			// For example, with Ads at 3, the third successful view brings ShowedAds to 3 and
			// unlocks the car.
			if (carData.ShowedAds >= carData.Ads)
			{
				carData.Unlocked = true;

				SocialManager.SubmitAchievement(AchievementType.Cars, Game.Player.UnlockedCars);

				MovingOut(CanvasUI.GetPanel<PanelCars>(), References.Content, References.Down, 1);
			}
		}

		References.AdsButton.interactable = true;
	}

	private void BackClicked()
	{
		AudioManager.PlaySoundClick();

		MovingOut(CanvasUI.GetPanel<PanelCars>(), References.Content, References.Down, 1);
		// Blocks further input during the slide-out. OnShow restores it.
		References.Group.blocksRaycasts = false;
	}
}
