/*
 * The options panel keeps the player's sound, shadow and ad settings in step with their
 * checkmarks, starts the no-ads purchase, and leads to the statistics, more-games and menu panels.
 * Awake localizes labels and wires every button. Start copies the stored player settings into the
 * UI and positions the sliding parts, and OnShow slides them in. Buttons for unlocking levels and
 * cars, slowing time and showing an FPS counter are hidden when Parameters.Publish.Done is set.
 * Each navigation handler slides Content and Down out and blocks raycasts until the next OnShow.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PanelOptions : Panel
{
    [System.Serializable]
    public class UIItems
    {
        public TextMeshProUGUI TitleText;

        [Space]
        public Button SoundsButton;
        public Image SoundsChecked;
        public TextMeshProUGUI SoundsInfoText;

        public Button ShadowButton;
        public Image Shadow;
        public Image ShadowChecked;
        public TextMeshProUGUI ShadowInfoText;

        public Button RemoveAdsButton;
        public TextMeshProUGUI RemoveAdsInfoText;

        public Button StatisticsButton;
        public TextMeshProUGUI StatisticsInfoText;

        public Button MoreGamesButton;
        public TextMeshProUGUI MoreGamesInfoText;

        [Space]
        public Button UnlockLevelsButton;
        public Button UnlockCarsButton;

        public Button SlowdownButton;
        public Image SlowdownChecked;

        public Button FpsButton;
        public Image FpsChecked;

        public Button BackButton;

        [Space]
        public RectTransform Content;
        public RectTransform Down;

        public CanvasGroup Group;
    }
    public UIItems References;

    protected override void Awake()
    {
        base.Awake();

        // Language
        References.TitleText.text = Localization.Get(TranslateState.Options);

        References.SoundsButton.onClick.AddListener(SoundsClicked);
        References.SoundsInfoText.text = Localization.Get(TranslateState.Sounds);

        References.ShadowButton.onClick.AddListener(ShadowClicked);
        References.ShadowInfoText.text = Localization.Get(TranslateState.Shadow);

        References.RemoveAdsButton.onClick.AddListener(RemoveAdsClicked);
        References.RemoveAdsInfoText.text = Localization.Get(TranslateState.RemoveAds);

        References.StatisticsButton.onClick.AddListener(StatisticsClicked);
        References.StatisticsInfoText.text = Localization.Get(TranslateState.Statistics);

        References.MoreGamesButton.onClick.AddListener(MoreGamesClicked);
        References.MoreGamesInfoText.text = Localization.Get(TranslateState.MoreGames);

        References.BackButton.onClick.AddListener(BackClicked);

        References.SlowdownButton.onClick.AddListener(SlowdownCliked);
        References.UnlockLevelsButton.onClick.AddListener(UnlockLevelsCliked);
        References.UnlockCarsButton.onClick.AddListener(UnlockCarsCliked);
        References.FpsButton.onClick.AddListener(FpsCliked);
        // Awake does not read Time.timeScale or the FPS label, so these two checkmarks always
        // start off.
        References.SlowdownChecked.gameObject.SetActive(false);
        References.FpsChecked.gameObject.SetActive(false);

        if (Parameters.Publish.Done)
        {
            References.UnlockLevelsButton.gameObject.SetActive(false);
            References.UnlockCarsButton.gameObject.SetActive(false);

            References.SlowdownButton.gameObject.SetActive(false);
            References.FpsButton.gameObject.SetActive(false);
        }
    }

    protected override void Start()
    {
        base.Start();

        // Going through SetSounds and SetShadow writes each stored value back to the player and
        // makes the checkmarks and shadow image match it.
        SetSounds(Game.Player.Sounds);

        SetShadow(Game.Player.Shadow);

        // Player.Ads stays true while ads are enabled, so the button can be pressed only before
        // the no-ads purchase has gone through.
        References.RemoveAdsButton.interactable = Game.Player.Ads;

        SetPosition(References.Content, References.Down);
    }

    protected override void OnShow()
    {
        base.OnShow();

        MovingIn(References.Content, References.Down);

        References.Group.blocksRaycasts = true;
    }

    void SoundsClicked()
    {
        AudioManager.PlaySoundClick();

        SetSounds(!Game.Player.Sounds);
    }

    /// <summary>
    /// This is the one place that writes Player.Sounds. It is used for both loading and toggling,
    /// and shows the checkmark from the stored value.
    /// </summary>
    void SetSounds(bool value)
    {
        Game.Player.Sounds = value;

        References.SoundsChecked.gameObject.SetActive(Game.Player.Sounds);
    }

    void ShadowClicked()
    {
        AudioManager.PlaySoundClick();

        SetShadow(!Game.Player.Shadow);
    }

    void SetShadow(bool value)
    {
        Game.Player.Shadow = value;

        References.ShadowChecked.gameObject.SetActive(Game.Player.Shadow);
        // The Shadow image is switched together with its checkmark, so it is visible only while
        // shadows are on.
        References.Shadow.gameObject.SetActive(Game.Player.Shadow);
    }

    void RemoveAdsClicked()
    {
        AudioManager.PlaySoundClick();

        // Store
        if (PaymentManager.IsConnected())
        { 
            PaymentManager.PurchaseProduct("com.dorvetro.taptapcars.noads", PurchaseResultCallback); 
        }
    }

    void PurchaseResultCallback(bool result, string iapId)
    {
        // Если ход операции был успешным
        if (result == true)
        {
          if (iapId == "com.dorvetro.taptapcars.noads")
		  {
              Game.Player.Ads = false; // Выключаем рекламу в игре
              // Saving right after the flag changes keeps the no-ads state for later sessions.
              Game.Save(); // Сохраняем изменения в инвентаре игрока

              References.RemoveAdsButton.interactable = false;
          }
        }
    }

    void StatisticsClicked()
    {
        AudioManager.PlaySoundClick();

        // Forward transitions pass -1 where Back passes 1.
        MovingOut(CanvasUI.GetPanel<PanelStatistics>(), References.Content, References.Down, -1);

        References.Group.blocksRaycasts = false;
    }

    void MoreGamesClicked()
    {
        AudioManager.PlaySoundClick();

        MovingOut(CanvasUI.GetPanel<PanelMoreGames>(), References.Content, References.Down, -1);

        References.Group.blocksRaycasts = false;
    }

    void SlowdownCliked()
    {
        AudioManager.PlaySoundClick();

        // Toggles between normal and half speed: 1 becomes 0.5, 0.5 becomes 1, and any other
        // value, such as 0, also becomes 1.
        Time.timeScale = Time.timeScale == 1 ? 0.5f : 1;
        // The checkmark shows whenever the scale is not 1.
        References.SlowdownChecked.gameObject.SetActive(Time.timeScale != 1 ? true : false);
    }

    void FpsCliked()
    {
        AudioManager.PlaySoundClick();

        var component = CanvasUI.GetPanel<PanelInterface>().References.FpsText;
        // The FPS label belongs to PanelInterface. Its active state is flipped first and the
        // checkmark is then copied from it, so the two cannot drift apart.
        component.gameObject.SetActive(!component.gameObject.activeSelf);
        References.FpsChecked.gameObject.SetActive(component.gameObject.activeSelf ? true : false);
    }

    void UnlockLevelsCliked()
    {
        AudioManager.PlaySoundClick();

        foreach (var world in Game.Player.Worlds)
            world.Last = world.Levels.Length - 1;
    }

    void UnlockCarsCliked()
    {
        AudioManager.PlaySoundClick();

        // Marks every car in Parameters.Cars as unlocked; no Game.Save call follows here.
        foreach (var car in Parameters.Cars)
            car.Unlocked = true;
    }

    void BackClicked()
    {
        AudioManager.PlaySoundClick();
        MovingOut(CanvasUI.GetPanel<PanelMenu>(), References.Content, References.Down, 1);
        References.Group.blocksRaycasts = false;
    }
}
