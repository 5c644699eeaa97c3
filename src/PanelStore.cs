/*
 * Shop panel that grants driving courses and level skips, either through rewarded videos or
 * through four in-app products. Awake localizes titles, wires every button and blanks the price
 * labels so that SetPrices can fill them later. Start runs Create, which briefly activates the
 * panel invisibly, subscribes to the player's count events, shows the current counts, places the
 * content at its start position and hides the panel again. After that, OnShow slides the content
 * in and re-enables input, and BackClicked slides it out. A reward callback adds to the player's
 * totals and saves.
 */
#region Using
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
#endregion

public class PanelStore : Panel
{
	#region Variables

	/// <summary>
	/// Inspector-assigned references; Awake dereferences the title, button and price fields without
	/// null checks, so those must all be set.
	/// </summary>
	[Serializable()]
	public class UIItems
	{
		public TextMeshProUGUI TitleText = null;

		[Space()]
		public TextMeshProUGUI DrivingCourseTitleText = null;

		public Button DrivingCourseAdsButton = null;

		public Button DrivingCourseIad1Button = null;
		public TextMeshProUGUI DrivingCourseIad1PriceText = null;

		public Button DrivingCourseIad2Button = null;
		public TextMeshProUGUI DrivingCourseIad2PriceText = null;

		public RectTransform DrivingCourseCount = null;
		public TextMeshProUGUI DrivingCourseCountText = null;

		[Space()]
		public TextMeshProUGUI SkipLevelTitleText = null;

		public Button SkipLevelAdsButton = null; 

		public Button SkipLevelIad1Button = null;
		public TextMeshProUGUI SkipLevelIad1PriceText = null;

		public Button SkipLevelIad2Button = null;
		public TextMeshProUGUI SkipLevelIad2PriceText = null;

		public RectTransform SkipLevelCount = null;
		public TextMeshProUGUI SkipLevelCountText = null;

		[Space()]
		public Button BackButton = null;

		public RectTransform Content = null;
		public RectTransform Down = null;
		public CanvasGroup Group = null;
	}
	public UIItems References = null;

	/// <summary>
	/// Chooses where BackClicked returns: true goes back to the restart panel, false to the menu.
	/// Nothing in this panel resets it.
	/// </summary>
	public bool ShowedFromRestart { get; set; } = false;

	#endregion

	#region Unity

	protected override void Awake()
	{
		base.Awake();

		References.TitleText.text = Localization.Get(TranslateState.Shop);
		
		References.DrivingCourseTitleText.text = Localization.Get(TranslateState.DrivingCourse);

		References.DrivingCourseAdsButton.onClick.AddListener(DrivingCourseAdsClicked);

		// These product IDs must match the ones in SetPrices and PurchaseResultCallback exactly;
		// an ID the switch does not know earns no reward.
		References.DrivingCourseIad1Button.onClick.AddListener(() => { PurchaseIadClicked("com.dorvetro.taptapcars.drivingcourse.1"); });
		References.DrivingCourseIad2Button.onClick.AddListener(() => { PurchaseIadClicked("com.dorvetro.taptapcars.drivingcourse.2"); });
	
		References.SkipLevelTitleText.text = Localization.Get(TranslateState.SkipLevel);

		References.SkipLevelAdsButton.onClick.AddListener(SkipLevelAdsButtonClicked);

		References.SkipLevelIad1Button.onClick.AddListener(()=> { PurchaseIadClicked("com.dorvetro.taptapcars.skiplevel.1"); });
		References.SkipLevelIad2Button.onClick.AddListener(() => { PurchaseIadClicked("com.dorvetro.taptapcars.skiplevel.2"); });

		References.BackButton.onClick.AddListener(BackClicked);

		// An empty label means "price not loaded yet"; SetPrice only writes into empty labels.
		References.DrivingCourseIad1PriceText.text = string.Empty;
		References.DrivingCourseIad2PriceText.text = string.Empty;
		References.SkipLevelIad1PriceText.text = string.Empty;
		References.SkipLevelIad2PriceText.text = string.Empty;
	}

	protected override void Start()
	{
		base.Start();

		CoroutineManager.Start(Create());
	}

	private IEnumerator Create()
	{
		// Activated with alpha 0 so the panel can be laid out for a frame without being seen.
		gameObject.SetActive(true);
		References.Group.alpha = 0;

		yield return new WaitForEndOfFrame();

		// From here on, every change to the player's counts updates the labels, even while the
		// panel is hidden.
		Game.Player.DrivingCourseChanged += SetDrivingCourseCount;
		Game.Player.SkipLevelChanged += SetSkipLevelCount;

		SetDrivingCourseCount(Game.Player.DrivingCourses);
		SetSkipLevelCount(Game.Player.SkipLevels);

		// Runs after the waited frame, so the content is placed at its start position once the
		// layout exists.
		SetPosition(References.Content, References.Down);

		// Hidden again, with alpha restored so that the next Show is visible.
		gameObject.SetActive(false);
		References.Group.alpha = 1;

		yield return null;
	}

	protected override void OnShow()
	{
		base.OnShow();

		MovingIn(References.Content, References.Down);

		// Resets the ad buttons, which a pending video disables, each time the panel opens.
		References.DrivingCourseAdsButton.interactable = true;
		References.SkipLevelAdsButton.interactable = true;

		// Undoes the raycast block that BackClicked sets, so buttons react again.
		References.Group.blocksRaycasts = true;
	}

	#endregion

	#region Methods

	/// <summary>
	/// Safe to call repeatedly: a price already shown is kept, and a label that is still empty is
	/// tried again.
	/// </summary>
	public void SetPrices()
	{
		SetPrice(References.DrivingCourseIad1PriceText, "com.dorvetro.taptapcars.drivingcourse.1");
		SetPrice(References.DrivingCourseIad2PriceText, "com.dorvetro.taptapcars.drivingcourse.2");
		SetPrice(References.SkipLevelIad1PriceText, "com.dorvetro.taptapcars.skiplevel.1");
		SetPrice(References.SkipLevelIad2PriceText, "com.dorvetro.taptapcars.skiplevel.2");
	}

	private void SetPrice(TextMeshProUGUI priceText, string productID)
	{
		if (priceText.text != string.Empty)
		{
			return;
		}

		// If the price lookup returns an empty string, the label stays "not loaded", and the next
		// SetPrices call retries it.
		priceText.text = PaymentManager.GetProductPrice(productID);
	}

	/// <summary>
	/// Disables both ad buttons so that only one rewarded video can run at a time;
	/// DrivingCourseAdsFinished turns them back on whatever the result.
	/// </summary>
	private void DrivingCourseAdsClicked()
	{
		AudioManager.PlaySoundClick();

		if (AdsManager.IsVideoRewardedAvailable() == true)
		{
			References.DrivingCourseAdsButton.interactable = false;
			References.SkipLevelAdsButton.interactable = false;

			AdsManager.ShowVideoRewarded(DrivingCourseAdsFinished);

			AnalyticsManager.DrivingCourseAds();
		}
		else
		{
			CanvasUI.GetPanel<PanelNoAds>().Show();

			AnalyticsManager.DrivingCourseNoAds();
		}
	}

	/// <summary>
	/// Only a true result pays out: 2 driving courses, so 3 becomes 5, followed by a save. Both ad
	/// buttons are re-enabled in either case.
	/// </summary>
	private void DrivingCourseAdsFinished(bool result)
	{
		if (result == true)
		{
			Game.Player.DrivingCourses += 2;

			Game.Save();
		}

		References.DrivingCourseAdsButton.interactable = true;
		References.SkipLevelAdsButton.interactable = true;
	}

	private void SkipLevelAdsButtonClicked()
	{
		AudioManager.PlaySoundClick();

		if (AdsManager.IsVideoRewardedAvailable() == true)
		{
			References.DrivingCourseAdsButton.interactable = false;
			References.SkipLevelAdsButton.interactable = false;

			AdsManager.ShowVideoRewarded(SkipLevelAdsFinished);

			AnalyticsManager.SkipLevelAds();
		}
		else
		{
			CanvasUI.GetPanel<PanelNoAds>().Show();

			AnalyticsManager.SkipLevelNoAds();
		}
	}

	/// <summary>
	/// Same pattern as the driving-course reward, but pays 1 skip level, so 0 becomes 1.
	/// </summary>
	private void SkipLevelAdsFinished(bool result)
	{
		if (result == true)
		{
			Game.Player.SkipLevels += 1;

			Game.Save();
		}

		References.DrivingCourseAdsButton.interactable = true;
		References.SkipLevelAdsButton.interactable = true;
	}

	private void PurchaseIadClicked(string productID)
	{
		AudioManager.PlaySoundClick();

		// When the payment service is not connected, the click only plays its sound.
		if (PaymentManager.IsConnected() == true)
		{
			PaymentManager.PurchaseProduct(productID, PurchaseResultCallback);
		}
	}

	/// <summary>
	/// A failed purchase changes nothing. A success pays 10 or 100 courses, or 5 or 50 skips. Any
	/// other ID matches no case but still saves.
	/// </summary>
	private void PurchaseResultCallback(bool result, string iapId)
	{
		if (result == false)
		{
			return;
		}

		switch (iapId)
		{
			case "com.dorvetro.taptapcars.drivingcourse.1":
				{
					Game.Player.DrivingCourses += 10;
				}
				break;
			case "com.dorvetro.taptapcars.drivingcourse.2":
				{
					Game.Player.DrivingCourses += 100;
				}
				break;
			case "com.dorvetro.taptapcars.skiplevel.1":
				{
					Game.Player.SkipLevels += 5;
				}
				break;
			case "com.dorvetro.taptapcars.skiplevel.2":
				{
					Game.Player.SkipLevels += 50;
				}
				break;
		}

		Game.Save();
	}

	private void BackClicked()
	{
		AudioManager.PlaySoundClick();

		if (ShowedFromRestart == true)
		{
			CanvasUI.GetPanel<PanelBackground>().Hiding();
			CanvasUI.GetPanel<PanelRestart>().Showing();

			// A null target is passed because the restart panel has already been shown directly
			// above.
			MovingOut(null, References.Content, References.Down);
		}
		else
		{
			MovingOut(CanvasUI.GetPanel<PanelMenu>(), References.Content, References.Down);
		}

		// Blocks clicks while the panel slides out; OnShow restores them.
		References.Group.blocksRaycasts = false;
	}

	private void SetDrivingCourseCount(int count)
	{
		SetCount(References.DrivingCourseCount, References.DrivingCourseCountText, count);
	}

	private void SetSkipLevelCount(int count)
	{
		SetCount(References.SkipLevelCount, References.SkipLevelCountText, count);
	}

	/// <summary>
	/// Writes the count as plain text, for example 12 becomes "12".
	/// </summary>
	private void SetCount(RectTransform panel, TextMeshProUGUI countText, int count)
	{
		countText.text = count.ToString();
	}

	#endregion
}
