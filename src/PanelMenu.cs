/*
 * Builds and runs the main menu. On Awake it wires the shop, options and social buttons, then
 * clones a hidden template entry once per configured world into the scroll content and keeps the
 * clones. Each time the panel shows, it refreshes every entry, fades the logo in and slides the
 * content in relative to Down. Only on the very first show does it also fade the whole group in
 * from zero. Every click plays a sound, hands off to another panel through MovingOut, and stops
 * the group from taking raycasts during the transition.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PanelMenu : Panel
{
    public UIItems References;

    private List<WorldItem> items = new List<WorldItem>();
    public List<WorldItem> Items => items;

    protected override void Awake()
    {
        base.Awake();
        References.ShopButton.onClick.AddListener(ShopCliked);
        References.OptionsButton.onClick.AddListener(OptionsCliked);
        References.SocialButton.onClick.AddListener(SocialCliked);
        // The template is kept inactive so that only its clones appear; each clone is activated
        // after Set fills it.
        References.Item.gameObject.SetActive(false);

        foreach (var world in Parameters.Worlds)
        {
            // A BabyRoad world gets a 100x10 empty RectTransform placed just before its entry,
            // which acts as a spacer in the content.
            if(world.Type == WorldType.BabyRoad)
            {
                var empty = new GameObject("Space", typeof(RectTransform));
                (empty.transform as RectTransform).sizeDelta = new Vector2(100f, 10f);
                empty.transform.SetParent(References.Content);
            }

           
            var item = Instantiate(References.Item, References.Content).GetComponent<WorldItem>();
            item.Set(world);
            // The lambda captures the loop-local item, so each button passes its own entry.
            item.GetComponent<Button>().onClick.AddListener(() => ShowLevelsCliked(item));
            item.gameObject.SetActive(true);
            items.Add(item);
        }

        References.LogoImage.color = Parameters.UI.WhiteAlphaColor;
        // An alpha of zero marks a menu that has never been shown; OnShow checks it to run
        // FirstShow only once.
        References.Group.alpha = 0f;
    }

    protected override void OnShow()
    {
        base.OnShow();

        foreach (var item in items)
            item.Set();

        if (References.Group.alpha == 0f)
        {
            CoroutineManager.Start(FirstShow());
        }

        // The logo is reset to the configured colour first, so every show fades to 1 from the same
        // starting value.
        References.LogoImage.color = Parameters.UI.WhiteAlphaColor;
        References.LogoImage.DOFade(1, Parameters.UI.ShowMenuTime);
        MovingIn(References.Content.transform as RectTransform, References.Down);
        References.Group.blocksRaycasts = true;
    }
    IEnumerator FirstShow()
    {
        // The group fade starts only after this frame has finished.
        yield return new WaitForEndOfFrame();
        References.Group.DOFade(1, Parameters.UI.ShowMenuTime);
        yield return null;
    }
    void ShopCliked()
    {
        AudioManager.PlaySoundClick();
        // Opening the store from here marks it as not shown from a restart.
        CanvasUI.GetPanel<PanelStore>().ShowedFromRestart = false;
        MovingOut(CanvasUI.GetPanel<PanelStore>(), References.Content.transform as RectTransform, References.Down);
        References.Group.blocksRaycasts = false;
    }
    void OptionsCliked()
    {
        AudioManager.PlaySoundClick();
        MovingOut(CanvasUI.GetPanel<PanelOptions>(), References.Content.transform as RectTransform, References.Down);
        References.Group.blocksRaycasts = false;
    }
    void ShowLevelsCliked(WorldItem item)
    {
        AudioManager.PlaySoundClick();
        // Unlocked worlds open their level list; locked worlds open the world panel instead.
        if (item.WorldData.Unlocked)
        {
            CanvasUI.GetPanel<PanelLevels>().Set(item);
            MovingOut(CanvasUI.GetPanel<PanelLevels>(), References.Content.transform as RectTransform, References.Down);
        }
        else
        {
            CanvasUI.GetPanel<PanelWorld>().Set(item.WorldData);
            MovingOut(CanvasUI.GetPanel<PanelWorld>(), References.Content.transform as RectTransform, References.Down);
        }

        References.Group.blocksRaycasts = false;
    }
    void SocialCliked()
    {
        AudioManager.PlaySoundClick();
        MovingOut(CanvasUI.GetPanel<PanelSocial>(), References.Content.transform as RectTransform, References.Down);
        References.Group.blocksRaycasts = false;
    }
    protected override void MovingOut()
    {
        // Fades the logo back to 0, the reverse of the fade-in in OnShow.
        References.LogoImage.DOFade(0, Parameters.UI.ShowMenuTime);
    }

    /// <summary>
    /// Serializable, so these references can be assigned in the Unity inspector.
    /// </summary>
    [System.Serializable]
    public class UIItems
    {
        public Image LogoImage;
        public Button ShopButton;
        public Button OptionsButton;
        public Button SocialButton;

        public WorldItem Item;
        public RectTransform Content;
        public RectTransform Down;
        public CanvasGroup Group;

    }
}
