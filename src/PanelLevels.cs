/*
 * Shows a world's levels as pages of twenty buttons. Create builds the twenty buttons once, Set
 * selects a world and opens the page holding the last played level, and SetItems repaints the
 * buttons for the page starting at worldItem.ItemsIndex. That page start is read by SetItems and
 * StartLevelClicked and moved by the previous and next buttons. Set or Showing must follow Create,
 * since SetItems indexes the built buttons and needs worldItem.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PanelLevels : Panel
{
    [System.Serializable]
    public class UIItems
    {
        public TextMeshProUGUI TitleText;
        public Button PrevButton;
        public Button NextButton;
        public Button BackButton;
        public Button CarsButton;
        [Space]
        public LevelItem Item;
        public RectTransform ContentItems;
        [Space]
        public RectTransform Content;
        public RectTransform Down;
        public CanvasGroup Group;
    }

    public UIItems References;

    private WorldItem worldItem;

    private ColorBlock colorsCollected;

    private const int levelsCount = 20;

    private List<LevelItem> items = new List<LevelItem>();

    protected override void Awake()
    {
        base.Awake();

        References.PrevButton.onClick.AddListener(PrevClicked);
        References.NextButton.onClick.AddListener(NextClicked);

        References.BackButton.onClick.AddListener(BackClicked);
        References.CarsButton.onClick.AddListener(CarsClicked);

        // ColorBlock is a struct, so this is a copy of the template's colors with the collected
        // tints applied, and the template's own block stays untouched for uncollected levels.
        colorsCollected = References.Item.Button.colors;
        colorsCollected.normalColor = Parameters.UI.LevelColorCollected;
        colorsCollected.highlightedColor = Parameters.UI.LevelColorCollected;
        colorsCollected.pressedColor = Parameters.UI.LevelColorCollectedPressed;
    }

    protected override void Start()
    {
        base.Start();

        CoroutineManager.Start(Create());
    }

    private IEnumerator Create()
    {
        gameObject.SetActive(true);

        References.Group.alpha = 0;

        yield return new WaitForEndOfFrame();

        References.Item.gameObject.SetActive(false);

        for (int i = 0; i < levelsCount; i++)
        {
            // A copy per iteration; capturing the loop variable itself would give every button the
            // final value, twenty.
            int index = i;

            LevelItem item = Instantiate(References.Item, References.ContentItems).GetComponent<LevelItem>();

            item.Button.onClick.AddListener(() => StartLevelClicked(index));

            item.gameObject.SetActive(true);

            items.Add(item);
        }

        SetPosition(References.Content, References.Down);
        gameObject.SetActive(false);

        References.Group.alpha = 1;

        yield return null;
    }

    public void Set(WorldItem item)
    {
        worldItem = item;

        Game.SetWorld(worldItem.WorldData.Type);

        References.TitleText.text = Localization.Get(Game.WorldData.TranslateName);

        SetPage();
    }

    public void SetPage()
    {
        // Clamps the last played level to the last road and rounds down to a page start: with 45
        // roads, LastPlayedLevel 50 gives 44 and a page start of 40, while LastPlayedLevel 27
        // gives 20.
        int checkInd = worldItem.PlayerWorldData.LastPlayedLevel >= worldItem.WorldData.Roads.Count ?
            worldItem.WorldData.Roads.Count - 1 : worldItem.PlayerWorldData.LastPlayedLevel;

        worldItem.ItemsIndex = (checkInd / levelsCount) * levelsCount;

        SetItems();
    }

    private void SetItems()
    {
        int start = worldItem.ItemsIndex;
        // End is clamped to the level count: start 40 with 45 levels gives end 45, filling slots 0
        // to 4.
        int end = (start + levelsCount) <= worldItem.PlayerWorldData.Levels.Length ? (start + levelsCount) :
            worldItem.PlayerWorldData.Levels.Length;

        for (var i = start; i < end; i++)
        {
            LevelItem item = items[i - start];

            item.Group.alpha = 1;

            item.Button.interactable = i <= worldItem.PlayerWorldData.Last ? true : false;

            item.NumberText.text = (i + 1).ToString();

            if (!Parameters.Publish.Done)
            {
                // Zero tries shows nothing rather than 0.
                item.PlaysText.text = worldItem.PlayerWorldData.Tries[i] == 0 ? string.Empty :
                    worldItem.PlayerWorldData.Tries[i].ToString();
            }

            // Buttons are reused across pages, so both branches reset the text color, the star and
            // the button tints.
            if (worldItem.PlayerWorldData.Levels[i])
            {
                item.NumberText.color = Parameters.UI.LevelColorTextCollected;
                item.StarImage.gameObject.SetActive(true);

                item.Button.colors = colorsCollected;
            }
            else
            {
                item.NumberText.color = References.Item.NumberText.color;
                item.StarImage.gameObject.SetActive(false);

                item.Button.colors = References.Item.Button.colors;
            }
        }

        // Slots past the last level are made invisible and unclickable; with end 45 that is slots
        // 5 to 19.
        for (int i = end; i < start + levelsCount; i++)
        {
            items[i - start].Group.alpha = 0;
            items[i - start].Button.interactable = false;
        }

        // Next is enabled only when a later page has levels; for start 40 and 45 levels, 60 < 45
        // fails and Next is disabled.
        References.PrevButton.interactable = start > 0 ? true : false;
        References.NextButton.interactable = start + levelsCount < worldItem.PlayerWorldData.Levels.Length ?
            true : false;
    }

    protected override void OnShow()
    {
        base.OnShow();

        MovingIn(References.Content, References.Down);

        References.Group.blocksRaycasts = true;
    }

    public void StartLevelClicked(int index)
    {
        References.Group.blocksRaycasts = false;

        AudioManager.PlaySoundClick();

        // Slot index plus page start gives the absolute level: slot 3 on the page starting at 20
        // starts level index 23, reported to analytics as the 1-based 24.
        CoroutineManager.Start(CreateRoad(worldItem.ItemsIndex + index));

        CoroutineManager.Start(Hiding());

        PanelInterface.SetShow();

        AnalyticsManager.WorldStart(worldItem.WorldData.Type, worldItem.ItemsIndex + index + 1);
    }

    private IEnumerator CreateRoad(int index)
    {
        Game.Road.CreateStart(index, false);

        yield return null;
    }

    public void Showing()
    {
        // Re-selects the page from the last played level before showing, so earlier paging is
        // discarded.
        SetPage();

        Show();

        CanvasUI.GetPanel<PanelBackground>().Showing();

        References.Group.DOFade(1, Parameters.UI.ShowLevelTime);
    }

    private IEnumerator Hiding()
    {
        CanvasUI.GetPanel<PanelBackground>().Hiding();

        References.Group.DOFade(0, Parameters.UI.ShowLevelTime);

        // Waits the same duration as the fade so Hide runs only after the panel has faded out.
        yield return new WaitForSeconds(Parameters.UI.ShowLevelTime);

        Hide();

        yield return null;
    }

    public void SetShowed()
    {
        // Restores full opacity and reapplies the positioning Create uses, with no animation.
        References.Group.alpha = 1;
        SetPosition(References.Content, References.Down);
    }

    private void PrevClicked()
    {
        AudioManager.PlaySoundClick();

        // Page bounds rely on the Prev and Next buttons' interactable state set in SetItems.
        worldItem.ItemsIndex -= levelsCount;

        SetItems();
    }

    private void NextClicked()
    {
        AudioManager.PlaySoundClick();

        worldItem.ItemsIndex += levelsCount;

        SetItems();
    }

    private void CarsClicked()
    {
        AudioManager.PlaySoundClick();

        // Cleared so the cars panel's back button returns here instead of to the restart panel.
        CanvasUI.GetPanel<PanelCars>().ShowedFromRestart = false;

        MovingOut(CanvasUI.GetPanel<PanelCars>(), References.Content, References.Down, -1);

        References.Group.blocksRaycasts = false;
    }

    private void BackClicked()
    {
        AudioManager.PlaySoundClick();

        MovingOut(CanvasUI.GetPanel<PanelMenu>(), References.Content, References.Down, 1);

        References.Group.blocksRaycasts = false;
    }
}
