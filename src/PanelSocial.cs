/*
 * A panel for signing in to the platform's social service and opening achievements and
 * leaderboards. On each show RefreshButtons reads UnityNative.mSocialConnection. When connected it
 * enables both buttons and shows the sign-out text; when disconnected it disables them and shows
 * the sign-in text. The sign button starts a connection or disconnects depending on that same
 * state, and a connecting label appears while a connection is being started.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using UnityEngine.SocialPlatforms.Impl;

public class PanelSocial : Panel
{
    [System.Serializable]
    public class UIItems
    {
        public TextMeshProUGUI AchievementsText;
        public Button AchievementsButton;

        public TextMeshProUGUI LeaderboardsText;
        public Button LeaderboardsButton;

        public Button SignButton;
        public TextMeshProUGUI SignText;
        public TextMeshProUGUI ConnectingText;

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

        References.AchievementsText.text = Localization.Get(TranslateState.Achievements);
        References.LeaderboardsText.text = Localization.Get(TranslateState.Leaderboards);
        References.ConnectingText.text = Localization.Get(TranslateState.Connecting);

        References.AchievementsButton.onClick.AddListener(AchievementsClicked);
        References.LeaderboardsButton.onClick.AddListener(LeaderboardsClicked);
        References.SignButton.onClick.AddListener(SignClicked);
        References.BackButton.onClick.AddListener(BackClicked);

        // The connecting label starts hidden and is hidden again on every RefreshButtons call.
        References.ConnectingText.gameObject.SetActive(false);
    }

    protected override void Start()
    {
        base.Start();
        SetPosition(References.Content, References.Down);
    }

    protected override void OnShow()
    {
        base.OnShow();
        
        // The buttons are refreshed before sliding in, so their state matches the current
        // connection.
        RefreshButtons();
        
        MovingIn(References.Content, References.Down);
        References.Group.blocksRaycasts = true;
    }

    /// <summary>
    /// In any state other than Connected or Disconnected, the buttons and sign text keep their
    /// previous values, but the connecting label is still hidden.
    /// </summary>
    public void RefreshButtons()
    {
        // Change Status
        
            if (UnityNative.mSocialConnection == SocialConnectionState.Connected)
            {
                  References.AchievementsButton.interactable = true;
                  References.LeaderboardsButton.interactable = true;
                  References.SignText.text = Localization.Get(TranslateState.SignOut);
            }
            // Если нет подключения 
                else if (UnityNative.mSocialConnection == SocialConnectionState.Disconnected)
                    {
                      // Дезактивируем кнопки
                          References.AchievementsButton.interactable = false;
                          References.LeaderboardsButton.interactable = false;
                          // Изменяем статус кнопки выхода
                          References.SignText.text = Localization.Get(TranslateState.SignIn);
                    }
       

        References.ConnectingText.gameObject.SetActive(false);
    }

    void AchievementsClicked()
    {
        // No click sound is played here, unlike Back.
        UnityNative.ShowAchievements();
    }

    void LeaderboardsClicked()
    {
        UnityNative.ShowLeaderboards();
    }

    void SignClicked()
    {
        // The connecting label appears right away and stays until RefreshButtons runs again.
        if (UnityNative.mSocialConnection == SocialConnectionState.Disconnected)
        {
            UnityNative.ConnectToSocial();
            References.ConnectingText.gameObject.SetActive(true);
        }

        else if (UnityNative.mSocialConnection == SocialConnectionState.Connected)
        {
            // Player.Social is cleared before disconnecting. In any other state the click does
            // nothing.
            Game.Player.Social = false;
            UnityNative.DisconnectFromSocial();
        }
    }

    void BackClicked()
    {
        AudioManager.PlaySoundClick();
        MovingOut(CanvasUI.GetPanel<PanelMenu>(), References.Content, References.Down, 1);
        References.Group.blocksRaycasts = false;
    }
}
