/*
 * A notice panel whose text is localized in Awake and whose CanvasGroup fades in on show and fades
 * out on Back, both over Parameters.UI.ShowNoAdsTime. Start zeroes the alpha so the first fade-in
 * starts from invisible.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class PanelNoAds : Panel
{
    [System.Serializable]
    public class UIItems
    {
        public TextMeshProUGUI InfoText;

        [Space]
        public Button BackButton;

        [Space]
        public CanvasGroup Group;
    }
    public UIItems References;

    protected override void Awake()
    {
        base.Awake();

        // Language
        References.InfoText.text = Localization.Get(TranslateState.NoAds);

        References.BackButton.onClick.AddListener(BackClicked);
    }

    protected override void Start()
    {
        base.Start();

        // Метод срабатывает при активации панели
        References.Group.alpha = 0;
    }

    protected override void OnShow()
    {
        base.OnShow();

        References.Group.DOFade(1, Parameters.UI.ShowNoAdsTime);
    }

    void BackClicked()
    {
        AudioManager.PlaySoundClick();

        var sequence = References.Group.DOFade(0, Parameters.UI.ShowNoAdsTime);
        // Hide runs only when the fade-out tween finishes, so the panel stays visible until its
        // alpha reaches 0.
        sequence.OnComplete(() => { Hide(); });
    }
}
