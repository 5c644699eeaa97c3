/*
 * Keeps static handles to one UI canvas and its direct child panels, and drives a shared dimming
 * overlay among them. Awake must run first: it fills the static properties, builds the overlay and
 * collects the panels, and every static method reads that state. The overlay methods kill any
 * running fade before starting a new one, so a pending hide cannot switch the overlay off after a
 * show.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CanvasUI : MonoBehaviour
{
	private static CanvasUI instance = null;
	public static Canvas Canvas { get; private set; }
	public static CanvasScaler CanvasScaler { get; private set; }
	public static RectTransform CanvasRectTransform { get; private set; }
	public static GraphicRaycaster Raycaster { get; private set; }
	public static float CanvasWidth { get { return CanvasRectTransform.rect.width; }}
	public static float CanvasHeight { get { return CanvasRectTransform.rect.height; }}
	private static Image BlackScreen = null;

	private static List<Panel> Panels = new List<Panel>();

	void Awake()
	{
		instance = this;

		Canvas = GetComponent<Canvas>();
		CanvasScaler = GetComponent<CanvasScaler>();
		CanvasRectTransform = GetComponent<RectTransform>();
		Raycaster = GetComponent<GraphicRaycaster>();

		GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
		InitBlackScreen();

        Panels.Clear();
        // Only direct children are scanned; panels nested deeper are not found here.
        foreach (Transform t in transform) if (t.GetComponent<Panel>()) Panels.Add(t.GetComponent<Panel>());
	}

	void InitBlackScreen()
	{
		RectTransform rt = (new GameObject("BlackScreen", typeof(RectTransform), typeof(Image))).GetComponent<RectTransform>();
		rt.SetParent(transform);
		rt.transform.localPosition = Vector3.zero;
		rt.localScale = Vector3.one;
		rt.anchorMin = new Vector2(0, 0);
		rt.anchorMax = new Vector2(1, 1);
		rt.sizeDelta = Vector2.zero;
		rt.anchoredPosition = Vector3.zero;

		BlackScreen = rt.GetComponent<Image>();
		BlackScreen.color = new Color(0, 0, 0, 0.3f);
		BlackScreen.raycastTarget = false;
		HideBlackScreen(0.3f);
	}
	
	/// <summary>
	/// Matches the exact runtime type, so a subclass of T is missed in this loop but can still be
	/// returned by the GetClass fallback, which returns null when nothing matches.
	/// </summary>
	public static T GetPanel<T>() where T : class
	{
		foreach (Panel p in Panels) if (p.GetType() == typeof(T)) return p as T;

		return GetClass<T>();
	}

	public static T GetClass<T>() where T : class
	{
		foreach (Transform t in instance.transform) if (t.GetComponent<T>() != null) return t.GetComponent<T>();
		return null;
	}

	public static void ShowBlackScreen(RectTransform under, float alpha = 0.4f)
	{
		BlackScreen.DOKill(false);
		// Moving to the end first, then taking the target's index, places the overlay directly
		// before under among its siblings. It then draws beneath under and above the earlier
		// siblings, and as a raycast target it blocks clicks to them.
		BlackScreen.rectTransform.SetAsLastSibling();
		BlackScreen.transform.SetSiblingIndex(under.GetSiblingIndex());
		BlackScreen.rectTransform.anchoredPosition = Vector2.zero;
		BlackScreen.gameObject.SetActive(true);
		BlackScreen.raycastTarget = true;
		BlackScreen.DOFade(alpha, 0.3f).SetTarget(BlackScreen).Play();
	}

	public static void FadeScreen(float start, float end, float duration)
	{
		BlackScreen.DOKill(false);
		BlackScreen.gameObject.SetActive(true);
		BlackScreen.rectTransform.SetAsLastSibling();
		// Unlike ShowBlackScreen, this leaves raycastTarget unchanged.
		BlackScreen.color = new Color(0, 0, 0, start);
		BlackScreen.DOFade(end, duration).SetTarget(BlackScreen).OnComplete(()=> {BlackScreen.gameObject.SetActive(false);}).Play();
	}

	public static void HideBlackScreen(float duration = 0.3f)
	{
		BlackScreen.DOKill(false);
		BlackScreen.raycastTarget = false;
		BlackScreen.DOFade(0f, duration).SetTarget(BlackScreen).OnComplete
		(() => 
		{
			BlackScreen.gameObject.SetActive(false);
			BlackScreen.transform.SetAsLastSibling();
		}).Play();
	}

	public static bool IsBlackScreenVisible()
	{
		return BlackScreen.gameObject.activeSelf;
	}

	public static void SwitchBlackScreen(RectTransform under)
	{
		ShowBlackScreen(under);
	}
}
