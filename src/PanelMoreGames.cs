/*
 * A menu panel with a title, one button that plays the click sound and calls
 * MoreGames.ZombieHarvesterRush, and a Back button. Awake localizes the title and wires both
 * buttons. Start places Content and Down through the base Panel's SetPosition. OnShow slides them
 * in and turns clicks back on. Back slides them out toward PanelOptions with clicks blocked.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PanelMoreGames : Panel
{
    [System.Serializable]
    public class UIItems
    {
        public TextMeshProUGUI TitleText;

        [Space]
        public Button ZombieHarvesterRushButton;
        public Button BackButton;

        [Space]
        public RectTransform Content;
        public RectTransform Down;

        public CanvasGroup Group;
    }
    public UIItems References;

    private CarData carData;

    protected override void Awake()
    {
        base.Awake();

        // Language
        References.TitleText.text = Localization.Get(TranslateState.MoreGames);

        References.ZombieHarvesterRushButton.onClick.AddListener(ZombieHarvesterRushClicked);
        References.BackButton.onClick.AddListener(BackClicked);
    }

    protected override void Start()
    {
        base.Start();

        SetPosition(References.Content, References.Down);
    }

    public void ZombieHarvesterRushClicked() 
    {
        AudioManager.PlaySoundClick();
        MoreGames.ZombieHarvesterRush();
    }

    protected override void OnShow()
    {
        base.OnShow();

        MovingIn(References.Content, References.Down);

        References.Group.blocksRaycasts = true;
    }

    void BackClicked()
    {
        MovingOut(CanvasUI.GetPanel<PanelOptions>(), References.Content, References.Down, 1);

        // Clicks on this group stay blocked until OnShow turns raycasts back on.
        References.Group.blocksRaycasts = false;
    }
}
