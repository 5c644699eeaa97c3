/*
 * Creates one list entry per configured car once at start, then on every show refreshes each
 * entry's owned state from the player's world data and animates the content in. The back button
 * returns to the restart panel or to the levels panel depending on ShowedFromRestart, which the
 * opener sets beforehand.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PanelCars : Panel
{
    [System.Serializable]
    public class UIItems
    {
        public TextMeshProUGUI TitleText;
        public RectTransform CarsContent;
        public GameObject CarItem;
        public Button BackButton;
        public RectTransform Content;
        public RectTransform Down;
        public CanvasGroup Group;
    }

    public UIItems References;

    public bool ShowedFromRestart { get; set; }

    private List<CarItem> items = new List<CarItem>();

    protected override void Awake()
    {
        base.Awake();

        // The template stays hidden, so only its clones, enabled in Create, appear in the list.
        References.CarItem.gameObject.SetActive(false);

        References.BackButton.onClick.AddListener(BackClicked);
    }

    protected override void Start()
    {
        base.Start();

        CoroutineManager.Start(Create());
    }

    private IEnumerator Create()
    {
        // Enabled with alpha zero so the entries can be built and SetPosition applied during a
        // frame without being seen, then the panel is disabled again until shown.
        gameObject.SetActive(true);

        References.Group.alpha = 0;

        yield return new WaitForEndOfFrame();

        for (var i = 0; i < Parameters.Cars.Count; i++)
        {
            var go = Instantiate(References.CarItem, References.CarsContent);
            var item = go.GetComponent<CarItem>();

            item.Set(Parameters.Cars[i]);
            item.gameObject.SetActive(true);

            items.Add(item);
        }

        SetPosition(References.Content, References.Down);
        gameObject.SetActive(false);

        References.Group.alpha = 1;

        yield return null;
    }

    protected override void OnShow()
    {
        base.OnShow();

        References.TitleText.text = Localization.Get(Game.WorldData.TranslateName);

        foreach (var item in items)
        {
            // Entries are reused between shows, so ownership is re-read from each car's code every
            // time.
            item.Set(Game.PlayerWorldData.ExistCar(item.CarData.Code));
        }

        MovingIn(References.Content, References.Down);

        References.Group.blocksRaycasts = true;
    }

    public void ShowCar()
    {
        MovingOut(CanvasUI.GetPanel<PanelCar>(), References.Content, References.Down, -1);

        // Clicks stay blocked during the move out until OnShow turns raycasts back on.
        References.Group.blocksRaycasts = false;
    }

    private void BackClicked()
    {
        AudioManager.PlaySoundClick();

        if (ShowedFromRestart)
        {
            CanvasUI.GetPanel<PanelBackground>().Hiding();
            CanvasUI.GetPanel<PanelRestart>().Showing();

            // No target panel is passed here, since the restart panel is shown directly above.
            MovingOut(null, References.Content, References.Down, 1);
        }
        else
        {
            MovingOut(CanvasUI.GetPanel<PanelLevels>(), References.Content, References.Down, 1);
        }

        References.Group.blocksRaycasts = false;
    }
}
