/*
 * In-game HUD, reached mainly through static methods that go through Instance. Instance is set in
 * Awake, so these methods need an awakened panel. The HUD shows the world and points icons, a
 * level counter, a distance percentage, and the number of points collected against the level
 * total. It also shows timed banners for an unlocked car or world, and one tutorial hint at a
 * time. SetPoints stores the total that SetPointsCollected compares against, so SetPoints must
 * come first for each level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;

public class PanelInterface : Panel
{
	/// <summary>
	/// Each Awake overwrites this, so it points at the most recently awakened HUD.
	/// </summary>
	public static PanelInterface Instance = null;

	public UIItems References;

	[System.Serializable]
	public class UIItems
	{
		public UnityEngine.UI.Image WorldImage;
		public UnityEngine.UI.Image PointsImage;
		public TextMeshProUGUI DistanceText;
		public TextMeshProUGUI PointsText;
		public TextMeshProUGUI LevelText;
		public TextMeshProUGUI FpsText;

		[Space]
		public RectTransform CarUnlocked;
		public UnityEngine.UI.Image CarUnlockedImage;

		public RectTransform WorldUnlocked;
		public UnityEngine.UI.Image WorldUnlockedImage;

		[Space]
		public RectTransform Tutorial;
		public TextMeshProUGUI TutorialText;

		public RectTransform TutorialTurnLeft;
		public RectTransform TutorialTurnRight;
		public RectTransform TutorialStop;
		public RectTransform TutorialHighway;
	}

	private int pointsCount;

	protected override void Awake()
	{
		base.Awake();

		Instance = this;

		// The tutorial and FPS text are hidden in Awake. The banners are hidden later, in Start.
		References.Tutorial.gameObject.SetActive(false);

		References.FpsText.gameObject.SetActive(false);
	}

	protected override void Start()
	{
		base.Start();

		References.CarUnlocked.gameObject.SetActive(false);

		References.WorldUnlocked.gameObject.SetActive(false);
	}

	/// <summary>
	/// Besides swapping in the current world's icons, this turns on the car camera before showing
	/// the HUD.
	/// </summary>
	public static void SetShow()
	{
		Instance.References.WorldImage.sprite = Game.WorldData.InterfaceIcon;
		Instance.References.WorldImage.SetNativeSize();

		Instance.References.PointsImage.sprite = Game.WorldData.PointsInterfaceIcon;
		Instance.References.PointsImage.SetNativeSize();

		Game.Car.CarCamera.gameObject.SetActive(true);

		Instance.Show();
	}

	public static void SetLevel()
	{
		// For example, RoadLevel 2 with RoadsCount 10 displays "2/10".
		Instance.References.LevelText.text = string.Format("{0}/{1}", Game.RoadLevel, Game.RoadsCount);
	}

	public static void SetDistance(int value)
	{
		Instance.References.DistanceText.text = string.Format("{0}%", value);
	}

	public static void SetPoints(int points)
	{
		Instance.pointsCount = points;
		// Resets the style and color, undoing the highlight that SetPointsCollected applies when a
		// level's points were all collected.
		Instance.References.PointsText.text = string.Format("0/{0}", points);
		Instance.References.PointsText.fontStyle = FontStyles.Normal;
		Instance.References.PointsText.color = Parameters.UI.TextColor;
	}

	public static void SetPointsCollected(int pointsCollected)
	{
		Instance.References.PointsText.text = string.Format("{0}/{1}", pointsCollected, Instance.pointsCount);

		// The highlight needs an exact match. With a total of 5, only "5/5" turns bold in
		// PointsColor, and a total of 0 highlights at "0/0".
		if (pointsCollected == Instance.pointsCount)
		{
			Instance.References.PointsText.color = Parameters.UI.PointsColor;
			Instance.References.PointsText.fontStyle = FontStyles.Bold;
		}
	}

	public static void ShowUnlockedWorld(Sprite icon)
	{
		Instance.References.WorldUnlockedImage.sprite = icon;
		Instance.References.WorldUnlockedImage.SetNativeSize();

		CoroutineManager.Start(Instance.ShowingUnlockedWorld());
	}

	/// <summary>
	/// The world banner starts at x 0, slides left by its own width, and holds for
	/// PresentUnlockedTime. It then slides back and is deactivated once that slide's duration has
	/// passed.
	/// </summary>
	private IEnumerator ShowingUnlockedWorld()
	{
		References.WorldUnlocked.gameObject.SetActive(true);
		// The y position is copied from the car banner, not from this banner.
		References.WorldUnlocked.anchoredPosition = new Vector2(0f, References.CarUnlocked.anchoredPosition.y);

		References.WorldUnlocked.DOAnchorPosX(-References.WorldUnlocked.sizeDelta.x, Parameters.UI.ShowUnlockedTime);

		yield return new WaitForSeconds(Parameters.UI.ShowUnlockedTime + Parameters.UI.PresentUnlockedTime);

		References.WorldUnlocked.DOAnchorPosX(0f, Parameters.UI.ShowUnlockedTime);

		yield return new WaitForSeconds(Parameters.UI.ShowUnlockedTime);

		References.WorldUnlocked.gameObject.SetActive(false);

		yield return null;
	}

	public static void ShowUnlockedCar(Sprite icon)
	{
		Instance.References.CarUnlockedImage.sprite = icon;
		Instance.References.CarUnlockedImage.SetNativeSize();

		CoroutineManager.Start(Instance.ShowingUnlockedCar());
	}

	/// <summary>
	/// Same timeline as the world banner, but the car banner slides right by its width instead of
	/// left.
	/// </summary>
	private IEnumerator ShowingUnlockedCar()
	{
		References.CarUnlocked.gameObject.SetActive(true);
		References.CarUnlocked.anchoredPosition = new Vector2(0f, References.CarUnlocked.anchoredPosition.y);

		References.CarUnlocked.DOAnchorPosX(References.CarUnlocked.sizeDelta.x, Parameters.UI.ShowUnlockedTime);

		yield return new WaitForSeconds(Parameters.UI.ShowUnlockedTime + Parameters.UI.PresentUnlockedTime);

		References.CarUnlocked.DOAnchorPosX(0f, Parameters.UI.ShowUnlockedTime);

		yield return new WaitForSeconds(Parameters.UI.ShowUnlockedTime);

		References.CarUnlocked.gameObject.SetActive(false);

		yield return null;
	}

	public void TutorialShow(Tutorial tutorial)
	{
		// All four hint icons are cleared first, so at most one is visible afterwards.
		References.TutorialTurnLeft.gameObject.SetActive(false);
		References.TutorialTurnRight.gameObject.SetActive(false);
		References.TutorialStop.gameObject.SetActive(false);
		References.TutorialHighway.gameObject.SetActive(false);

		switch (tutorial.Type)
		{
			case TutorialType.TurnLeft:
				References.TutorialTurnLeft.gameObject.SetActive(true);
				break;
			case TutorialType.TurnRight:
				References.TutorialTurnRight.gameObject.SetActive(true);
				break;
			case TutorialType.Stop:
				References.TutorialStop.gameObject.SetActive(true);
				break;
			case TutorialType.Highway:
				References.TutorialHighway.gameObject.SetActive(true);
				break;
			// An unlisted type returns here with every icon off, leaving the text and the tutorial
			// container as they were.
			default:
				return;
		}

		References.TutorialText.text = Localization.Get(tutorial.Translate);
		References.Tutorial.gameObject.SetActive(true);
	}

	public void TutorialHide()
	{
		References.Tutorial.gameObject.SetActive(false);
	}
}
