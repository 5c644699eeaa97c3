/*
 * Builds a statistics panel with one row per world, then refreshes the player's totals and those
 * rows each time the panel is shown. Start runs a coroutine that activates the panel invisibly,
 * clones a template row for every world, positions the content and hides the panel again. OnShow
 * fills the totals, refreshes each row, animates the content in and enables input. The back button
 * animates out toward the options panel and disables input.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PanelStatistics : Panel
{
    [System.Serializable]
    public class UIItems
    {
        public TextMeshProUGUI TitleText;
        [Space]
        public Button BackButton;
        [Space]
        public TextMeshProUGUI ScoreText;
        public TextMeshProUGUI LevelsPremiumText;
        public TextMeshProUGUI DistanceText;
        public TextMeshProUGUI PointsText;
        [Space]
        public WorldStatisticsItem Item;

        public RectTransform ContentItems;
        [Space]
        public RectTransform Content;
        public RectTransform Down;

        public CanvasGroup Group;
    }
    public UIItems References;

    private List<WorldStatisticsItem> items = new List<WorldStatisticsItem>();

    protected override void Awake()
    {
        base.Awake();

        References.TitleText.text = Localization.Get(TranslateState.Statistics);
      
        References.BackButton.onClick.AddListener(BackClicked);
    }
    protected override void Start()
    {
        base.Start();

        CoroutineManager.Start(Create());
    }
    private IEnumerator Create()
    {
        gameObject.SetActive(true);
        // Alpha zero keeps the briefly activated panel invisible while rows are built.
        References.Group.alpha = 0;

        yield return new WaitForEndOfFrame();
        // The template is hidden so only clones show; each clone copies that inactive state, so it
        // is re-enabled explicitly.
        References.Item.gameObject.SetActive(false);
        foreach (WorldData world in Parameters.Worlds)
        {
            WorldStatisticsItem clon = Instantiate(References.Item, References.ContentItems).GetComponent<WorldStatisticsItem>();
            clon.gameObject.SetActive(true);

            // Binds the row to its world once; OnShow later calls the parameterless Set to refresh
            // it.
            clon.Set(world);
            items.Add(clon);
        }
        SetPosition(References.Content, References.Down);

        gameObject.SetActive(false);
        // Alpha returns to 1 so the panel is visible when it is next shown.
        References.Group.alpha = 1;

        yield return null;
    }

    protected override void OnShow()
    {
        base.OnShow();

        References.ScoreText.text = Game.Player.StatisticsScore;
        References.LevelsPremiumText.text = Game.Player.StatisticsLevelsPremium;
        References.DistanceText.text = Game.Player.StatisticsDistance;
        References.PointsText.text = Game.Player.StatisticsPoints;

        foreach (var item in items)
        {
            item.Set();
        }

        MovingIn(References.Content, References.Down);

        References.Group.blocksRaycasts = true;
    }

    private void BackClicked()
    {
        AudioManager.PlaySoundClick();

        MovingOut(CanvasUI.GetPanel<PanelOptions>(), References.Content, References.Down);

        // Turns input off as the panel moves out, so clicks during the exit are not taken.
        References.Group.blocksRaycasts = false;
    }
}
