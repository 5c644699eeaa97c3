/*
 * The end-of-run panel shows the run's score, distance and points, and offers a restart, a
 * driving-course restart, a level skip, car and world selection, the menu and the shop. Set takes
 * a background color and fills in the results, and Showing fades the panel in and slides Down up.
 * ShowAds can lock the buttons while a video ad plays, until AdsShowed unlocks them.
 * DrivingCourses and SkipLevels are spent here, and their labels follow the player's change events
 * subscribed in Start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class PanelRestart : Panel
{
    [System.Serializable]
    public class UIItems
    {
        public TextMeshProUGUI ScoreTitleText;
        public TextMeshProUGUI ScoreCountText;

        public TextMeshProUGUI DistanceTitleText;
        public TextMeshProUGUI DistanceCountText;

        public TextMeshProUGUI PointsTitleText;
        public TextMeshProUGUI PointsCountText;
        public Image PointsImage;

        [Space]
        public Button RestartButton;
        public Button WorldButton;
        public Button CarsButton;
        public Button MoreGamesButton;

        [Space]
        public Button DrivingCourseButton;
        public RectTransform DrivingCourseCount;
        public TextMeshProUGUI DrivingCourseCountText;

        public Button SkipLevelButton;
        public RectTransform SkipLevelCount;
        public TextMeshProUGUI SkipLevelCountText;

        [Space]
        public Button MenuButton;

        // Ссылка на заставку
        public Image BackgroundImage;

        [Space]
        public GameObject PopupDrivingCourse;
        public TextMeshProUGUI PopupDrivingCourseText;
        public Button PopupDrivingCourseButton;

        [Space]
        public RectTransform Down;

        public CanvasGroup Group;
    }
    public UIItems References;

    protected override void Awake()
    {
        base.Awake();

        References.ScoreTitleText.text = Localization.Get(TranslateState.StatisticsScore);
        References.DistanceTitleText.text = Localization.Get(TranslateState.StatisticsDistance);
        References.PointsTitleText.text = Localization.Get(TranslateState.StatisticsPoints);

        References.RestartButton.onClick.AddListener(RestartClicked);
        References.WorldButton.onClick.AddListener(WorldClicked);
        References.CarsButton.onClick.AddListener(CarsClicked);
        References.MoreGamesButton.onClick.AddListener(MoreGamesClicked);

        References.DrivingCourseButton.onClick.AddListener(DrivingCourseClicked);
        References.SkipLevelButton.onClick.AddListener(SkipLevelClicked);

        References.MenuButton.onClick.AddListener(MenuClicked);

        References.PopupDrivingCourseText.text = Localization.Get(TranslateState.TutorialDrivingCourse);
        References.PopupDrivingCourseButton.onClick.AddListener(PopupDrivingCourseClicked);
        // The driving-course popup starts hidden and is turned on only by Showing.
        References.PopupDrivingCourse.SetActive(false);

    }

    protected override void Start()
    {
        base.Start();

        // Subscribing keeps both counters in sync with later changes, and the direct calls below
        // fill them with the current values once.
        Game.Player.DrivingCourseChanged += SetDrivingCourseCount;
        Game.Player.SkipLevelChanged += SetSkipLevelCount;

        SetDrivingCourseCount(Game.Player.DrivingCourses);
        SetSkipLevelCount(Game.Player.SkipLevels);

        SetPositionDown(References.Down);
    }

    // Получает цвет заставки от скрипта  Road

    public void Set(Color color)
    {
        // The incoming color's alpha is replaced with 0.6, so the background stays translucent
        // whatever color is passed.
        References.BackgroundImage.color = new Color(color.r, color.g, color.b, 0.6f);

        // Сброс результата происходит в RoadGenerator и Restart, Skip
        References.ScoreCountText.text = ValueFormatter.FormatInt(Game.Player.ScoreSingle);
        References.DistanceCountText.text = ValueFormatter.FormatInt(Game.Player.DistanceSingle);
        References.PointsImage.sprite = Game.WorldData.PointsIcon;
        // The points icon comes from the current world, so the image is resized to each sprite's
        // own size.
        References.PointsImage.SetNativeSize();
        References.PointsCountText.text = ValueFormatter.FormatInt(Game.Player.PointsSingle);

        // Check SkipLevel
        References.SkipLevelButton.interactable = Game.Road.Level == Game.PlayerWorldData.Last && Game.Road.Level < Game.WorldData.Roads.Count - 1 ? true : false;
    }
    /// <summary>
    /// A video ad is shown only when Player.ShowAds is set and a video is available; an unavailable
    /// video is only reported to analytics.
    /// </summary>
    public void ShowAds()
    {
        // Если статус отображения рекламы true
        if (Game.Player.ShowAds)
        {
            // Если видеореклама доступна, отображаем её
            if (AdsManager.IsVideoAvailable())
            {
                // The buttons stay non-interactable until AdsShowed runs, and the player's ad
                // timer is reset as soon as the video is requested.
                References.Group.interactable = false;
                AdsManager.ShowVideo(AdsShowed);
                Game.Player.ResetAdsTime();
            }

            // Если видеореклама недоступна
            else
            {
                AnalyticsManager.NoAds();
            }
        }
    }

    public void Showing() // Вызывается из RoadGenerator
    {
        Show();

        // Alpha is reset before the fade so every showing starts invisible. Raycasts are enabled
        // only once the fade-in completes, so the buttons cannot be clicked during it.
        References.Group.alpha = 0;
        var sequence = References.Group.DOFade(1, Parameters.UI.ShowLevelTime);
        sequence.OnComplete(() => { References.Group.blocksRaycasts = true; });

        MovingInDown(References.Down);

        // Если интерактивна обучающая программа
        if (References.Group.interactable && Game.Player.ShowDrivingCourseInfo())
        {
            // The popup is withheld while a video ad keeps the group locked, and also when
            // ShowDrivingCourseInfo returns false.
            References.PopupDrivingCourse.SetActive(true);
        }
    }

    void AdsShowed() // Вызывается из AdsManager
    {
        // Делаем кнопки интерактивными после показа рекламы
        References.Group.interactable = true;
    }


    /// <summary>
    /// Slides Down out and fades the group, waits the same ShowLevelTime and then hides, so the
    /// panel disappears only after the animation.
    /// </summary>
    IEnumerator Hiding()
    {
        MovingOutDown(References.Down);
        References.Group.DOFade(0, Parameters.UI.ShowLevelTime);

        // Метод срабатывает до MainMenu обьекта
        yield return new WaitForSeconds(Parameters.UI.ShowLevelTime);

        Hide();

        yield return null;
    }

    /// <summary>
    /// After ShowLevelTime this hides the in-game interface panel and turns off the car camera, so
    /// both stay visible during the transition.
    /// </summary>
    IEnumerator HidingInterface()
    {
        yield return new WaitForSeconds(Parameters.UI.ShowLevelTime);

        CanvasUI.GetPanel<PanelInterface>().Hide();
        Game.Car.CarCamera.gameObject.SetActive(false);

        yield return null;
    }

    void RestartClicked()
    {
        AudioManager.PlaySoundClick();

        Hide();
        // The false argument separates a plain restart from the driving-course restart, which
        // passes true.
        Game.Road.CreateRestart(false);

        References.Group.blocksRaycasts = false;
    }

    void WorldClicked()
    {
        AudioManager.PlaySoundClick();

        Hide();

        // Запуск рутин
        CoroutineManager.Start(HidingInterface());

        // The level panel appears at once, while the interface and car camera wait for the delayed
        // coroutine.
        CanvasUI.GetPanel<PanelLevels>().Showing();

        References.Group.blocksRaycasts = false;
    }

    void CarsClicked()
    {
        AudioManager.PlaySoundClick();

        // Запуск рутин
        CoroutineManager.Start(Hiding());

        CanvasUI.GetPanel<PanelBackground>().Showing();

        // The flag is set before Show so that PanelCars can tell it was opened from this panel.
        CanvasUI.GetPanel<PanelCars>().ShowedFromRestart = true;
        CanvasUI.GetPanel<PanelCars>().Show();

        References.Group.blocksRaycasts = false;
    }

    void DrivingCourseClicked()
    {
        AudioManager.PlaySoundClick();

        // Если имеются в наличии DrivingCourses
        if (Game.Player.DrivingCourses > 0)
        {
            // Списываем DrivingCourse
            Game.Player.DrivingCourses--;
            // Hiding and restarting happen only after a course has been spent; with none left, the
            // shop opens instead.
            Game.Player.DrivingCoursesUsed++;

            Hide();

            // Рестарт
            Game.Road.CreateRestart(true);

            References.Group.blocksRaycasts = false;

            // Analytics
            AnalyticsManager.DrivingCourse(Game.WorldData.Type);
        }
        else
        {
            ShowShop();
        }
    }
    void SkipLevelClicked()
    {
        AudioManager.PlaySoundClick();

        // Если имеются в наличии SkipLevels
        if (Game.Player.SkipLevels > 0)
        {
            // Списываем SkipLevel
            Game.Player.SkipLevels--;
            Game.Player.SkipLevelsUsed++;

            // Переход к следующему уровню
            Game.PlayerWorldData.Last++;

            // Last has already moved up, so the car and world unlock checks both receive the new
            // Last plus one, each with false.
            Game.Player.CheckUnlockedCar(Game.PlayerWorldData.Last+1, false);
            Game.Player.CheckUnlockedWorld(Game.PlayerWorldData.Last+1, false);

            Hide();

            // Рестарт
            Game.Road.CreateSkip();

            References.Group.blocksRaycasts = false;

            // Analytics
            AnalyticsManager.SkipLevel(Game.WorldData.Type);
        }
        else
        {
            ShowShop();
        }
    }

    /// <summary>
    /// Both paid buttons call this when their count is 0. It fades this panel out, shows the
    /// background and opens PanelStore marked as opened from here.
    /// </summary>
    void ShowShop() 
    {
        // Запуск рутин
        CoroutineManager.Start(Hiding());

        CanvasUI.GetPanel<PanelBackground>().Showing();

        CanvasUI.GetPanel<PanelStore>().ShowedFromRestart = true;
        CanvasUI.GetPanel<PanelStore>().Show();

        References.Group.blocksRaycasts = false;
    }

    void MenuClicked()
    {
        AudioManager.PlaySoundClick();

        Hide();

        // Запуск рутин
        CoroutineManager.Start(HidingInterface());

        CanvasUI.GetPanel<PanelBackground>().Showing();

        // Set Active
        CanvasUI.GetPanel<PanelLevels>().SetShowed();

        // PanelLevels.SetShowed runs before the menu appears, and the interface and camera are
        // turned off only after the delay.
        CanvasUI.GetPanel<PanelMenu>().Show();

        References.Group.blocksRaycasts = false;
    }

    void SetDrivingCourseCount(int count)
    {
        SetCount(References.DrivingCourseCount, References.DrivingCourseCountText, count);
    }

    void SetSkipLevelCount(int count)
    {
        SetCount(References.SkipLevelCount, References.SkipLevelCountText, count);
    }

    /// <summary>
    /// Writes the count as plain text, so 3 becomes "3".
    /// </summary>
    void SetCount(RectTransform panel, TextMeshProUGUI countText, int count)
    {
        countText.text = count.ToString();
    }

    void MoreGamesClicked()
    {
        AudioManager.PlaySoundClick();

        MoreGames.ZombieHarvesterRush();
    }

    /// <summary>
    /// This only hides the popup; whether it appears again is decided by ShowDrivingCourseInfo in
    /// Showing.
    /// </summary>
    void PopupDrivingCourseClicked()
    {
        // Не выключаем тк на входе функция ShowDrivingCourseInfo
        References.PopupDrivingCourse.SetActive(false);
    }
}
