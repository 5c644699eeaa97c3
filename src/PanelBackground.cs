/*
 * Drives the background Animator's "Anim" and "Show" bool parameters and fades its CanvasGroup.
 * Showing activates the panel before fading in, and Hiding calls Hide only after the fade-out
 * completes.
 */
using UnityEngine;
using DG.Tweening;

public class PanelBackground : Panel
{
	public UIItems References;

	[System.Serializable]
	public class UIItems
	{
		public Animator Anim;
		public CanvasGroup Canvas;
	}

	public void AnimLines()
	{
		References.Anim.SetBool("Anim", true);
	}

	public void AnimedLines()
	{
		References.Anim.SetBool("Anim", false);
	}

	public void Showed()
	{
		References.Anim.SetBool("Show", true);
	}

	public void Showing()
	{
		Show();
		References.Canvas.DOFade(1f, Parameters.UI.ShowLevelTime);
	}

	public void Hiding()
	{
		References.Anim.SetBool("Show", false);
		Tween tween = References.Canvas.DOFade(0f, Parameters.UI.ShowLevelTime);
		tween.OnComplete(delegate { Hide(); });
	}
}
