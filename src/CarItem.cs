/*
 * Shows one car in a selectable list. Locked cars appear greyed out with their unlock texts, and
 * unlocked cars can be toggled in and out of the player's car list. Set(CarData) must run before a
 * click or Set(bool), since both read the stored data.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CarItem : MonoBehaviour
{
    public Image            IconImage;
    public Image            SelectedImage;
    public TextMeshProUGUI  AdsText;
    public TextMeshProUGUI  LevelText;
    
    private CarData         carData;
    public  CarData         CarData                 { get { return carData; }}

    private bool            selected                = true;


    void Awake()            { GetComponent<Button>().onClick.AddListener(ButtonClicked); }

    public void Set(CarData data)
    {
        carData = data;
        IconImage.sprite = data.Icon;
        IconImage.SetNativeSize();
        
        Set();
    }

    public void Set(bool value)
    {
        selected = value;
        SelectedImage.gameObject.SetActive(selected);
        Set();
    }

    /// <summary>
    /// For locked cars the texts are written, but their active state is left as it is.
    /// </summary>
    private void Set()
    {
        if (carData.Unlocked)
        {
            AdsText.gameObject.SetActive(false);
            LevelText.gameObject.SetActive(false);
            IconImage.material = null;
            IconImage.color = Parameters.UI.WhiteColor;
        }
        else
        {
            AdsText.text = carData.AdsInfo;
            LevelText.text = carData.LevelInfo;
            IconImage.material = Parameters.UI.GrayscaleMaterial;
            IconImage.color = Parameters.UI.LockedCarColor;
        }
    }

    private void ButtonClicked()
    {
        AudioManager.PlaySoundClick();
        if (carData.Unlocked)
        {
            // Selection changes both the highlight and the stored car list, keyed by the car's
            // code.
            selected = !selected;
            SelectedImage.gameObject.SetActive(selected);
            if (selected) Game.PlayerWorldData.AddCar(carData.Code);
            else Game.PlayerWorldData.RemoveCar(carData.Code);
        }
        else
        {
            // Loads the car into the detail panel before asking the list panel to show it.
            CanvasUI.GetPanel<PanelCar>().Set(carData);
            CanvasUI.GetPanel<PanelCars>().ShowCar();
        }
    }
}
