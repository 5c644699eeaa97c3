/*
 * Shows a localized loading label and fills a slider while the main scene loads asynchronously and
 * replaces this one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;


public class Loading : MonoBehaviour
{
    public TextMeshProUGUI LoadingText;
    public Slider slider;

    public string mainSceneName = "Main";

    private AsyncOperation async;

    //--------------------------------------------------------------------------

    private void Awake()
    {
        LoadingText.text = Localization.Get(TranslateState.Loading);
    }

    void Start()
    {
        async = SceneManager.LoadSceneAsync(mainSceneName, LoadSceneMode.Single);
    }

    void Update() 
    {
        if (!async.isDone)
        {
            // Progress tops out at 0.9 before activation, so multiplying by 1.1 brings the bar
            // near full; a progress of 0.5 shows as 0.55.
            slider.value = async.progress * 1.1f;
        }
    }
}
