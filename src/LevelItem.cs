/*
 * Holds references to the button, texts, star image and canvas group of one level entry.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class LevelItem : MonoBehaviour
{
	public Button			Button;
	public TextMeshProUGUI  NumberText;
	public Image		    StarImage;
	public TextMeshProUGUI  PlaysText;
    public CanvasGroup      Group;
}
