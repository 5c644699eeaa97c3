/*
 * Base class for the game's UI panels, with a static list that holds every panel currently shown.
 * Show runs a one-time lazy initialization on the first call, activates the GameObject, registers
 * the panel, calls the OnShow hook and raises PanelShown. Hide does these steps in reverse. The
 * protected helpers slide a content rect horizontally and a bottom strip vertically with DOTween,
 * each from a coroutine that starts its tween at the end of the frame. MovingOut can also hand
 * over to a next panel.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

public abstract class Panel : MonoBehaviour
{
	/// <summary>
	/// Shared by all subclasses. Show appends to it and Hide removes from it.
	/// </summary>
	public static List<Panel> Panels = new List<Panel>();

	[SerializeField] protected bool ShowOnStartup;

	protected RectTransform PanelRect;

	private bool initialized;

	public event UnityAction PanelShown;
	public event UnityAction PanelHidden;

	/// <summary>
	/// This follows activeInHierarchy, so it is also false while a parent is inactive, not only
	/// after Hide.
	/// </summary>
	public bool IsVisible { get { return gameObject.activeInHierarchy; } }

	/// <summary>
	/// Subclass overrides must call base.Awake, since PanelRect is assigned only here.
	/// </summary>
	protected virtual void Awake()
	{
		PanelRect = GetComponent<RectTransform>();
		PanelRect.anchoredPosition3D = Vector3.zero;
		PanelRect.rotation = Quaternion.identity;
	}

	protected virtual void Start()
	{
		// Every panel ends Start either shown or hidden, so its active state and its membership in
		// Panels agree. Hiding a panel that was never shown is harmless, because List.Remove just
		// returns false.
		if (ShowOnStartup)
		{
			Show();
		}
		else
		{
			Hide();
		}
	}

	public void Show()
	{
		// OnLazyInitialize runs only on the first Show, before the object is activated and before
		// OnShow.
		if (!initialized)
		{
			initialized = true;
			OnLazyInitialize();
		}

		gameObject.SetActive(true);

		Panels.Add(this);

		OnShow();

		if (PanelShown != null)
		{
			PanelShown.Invoke();
		}
	}

	public void Hide()
	{
		// OnHide runs while the object is still active and still listed.
		OnHide();

		Panels.Remove(this);

		gameObject.SetActive(false);

		if (PanelHidden != null)
		{
			PanelHidden.Invoke();
		}
	}

	public T FindComponent<T>(string path)
	{
		return transform.Find(path).GetComponent<T>();
	}

	protected virtual void OnLazyInitialize()
	{
	}

	protected virtual void OnShow()
	{
	}

	protected virtual void OnHide()
	{
	}

	/// <summary>
	/// Parks the content one canvas width to the right and drops the strip by its own height. For
	/// example, a strip at y 0 with height 120 ends at -120. MovingIn later tweens both back to 0.
	/// </summary>
	protected void SetPosition(RectTransform content, RectTransform down)
	{
		content.anchoredPosition = new Vector3(CanvasUI.CanvasWidth, content.anchoredPosition.y);
		down.anchoredPosition = new Vector2(down.anchoredPosition.x, down.anchoredPosition.y - down.sizeDelta.y);
	}

	protected void SetPositionDown(RectTransform down)
	{
		down.anchoredPosition = new Vector2(down.anchoredPosition.x, down.anchoredPosition.y - down.sizeDelta.y);
	}

	protected void MovingIn(RectTransform content, RectTransform down)
	{
		CoroutineManager.Start(MovingIn(content));
		CoroutineManager.Start(MovingDown(down, 0f));
	}

	protected void MovingInDown(RectTransform down)
	{
		CoroutineManager.Start(MovingDown(down, 0f));
	}

	/// <summary>
	/// The coroutine does not wait for the tween, so it ends one frame after the tween starts.
	/// </summary>
	protected IEnumerator MovingIn(RectTransform transform)
	{
		yield return new WaitForEndOfFrame();

		transform.DOAnchorPosX(0f, Parameters.UI.ShowHideTime);

		yield return null;
	}

	protected virtual void MovingOut()
	{

	}

	/// <summary>
	/// A direction of 1 sends the content one canvas width to the right, and -1 sends it to the
	/// left. The strip drops to minus its height.
	/// </summary>
	protected void MovingOut(Panel panel, RectTransform content, RectTransform down, int direction = 1)
	{
		MovingOut();

		CanvasUI.GetPanel<PanelBackground>().AnimLines();
		CoroutineManager.Start(MovingOut(content, panel, direction));
		CoroutineManager.Start(MovingDown(down, -down.sizeDelta.y));
	}

	protected void MovingOutDown(RectTransform down)
	{
		CoroutineManager.Start(MovingDown(down, -down.sizeDelta.y));
	}

	protected IEnumerator MovingOut(RectTransform transform, Panel panel, int direction = 1)
	{
		yield return new WaitForEndOfFrame();

		// Hide on this panel runs only when the slide completes.
		Tween t = transform.DOAnchorPosX(CanvasUI.CanvasWidth * direction, Parameters.UI.ShowHideTime);

		t.OnComplete(delegate { Hide(); });

		// The next panel is shown after ShowHideChangeTime, independent of when the slide ends. A
		// null panel means nothing is shown.
		yield return new WaitForSeconds(Parameters.UI.ShowHideChangeTime);

		if (panel != null)
		{
			panel.Show();
		}

		yield return null;
	}

	protected IEnumerator MovingDown(RectTransform transform, float position)
	{
		yield return new WaitForEndOfFrame();

		transform.DOAnchorPosY(position, Parameters.UI.ShowHideTime);

		yield return null;
	}
}
