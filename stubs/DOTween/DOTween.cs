// Stand-in for DOTween (DG.Tweening): tweens that run on the player's frames in scaled time, from the
// current value to the end value over the duration, with OnComplete, SetTarget, DOKill and Play.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum LogBehaviour { ErrorsOnly }

    public delegate void TweenCallback();

    public class Tween
    {
        internal object target;
        internal float duration, elapsed;
        internal Action<float> apply;
        internal TweenCallback onComplete;
        internal bool killed;
    }

    public sealed class Tweener : Tween { }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        /// <summary>
        /// Every argument is ignored and nothing is set up in this stub, whereas DOTween's Init
        /// creates its manager and applies these settings.
        /// </summary>
        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null) { }

        internal static Tweener To(object target, float duration, Action<float> apply)
        {
            var t = new Tweener { target = target, duration = duration, apply = apply };
            tweens.Add(t);
            return t;
        }

        internal static void Clear() { tweens.Clear(); }

        /// <summary>Advances every tween by one frame of scaled time; a tween whose target is destroyed dies.</summary>
        internal static void Step(float deltaTime)
        {
            foreach (var t in tweens.ToArray())
            {
                if (t.killed || (t.target is UnityEngine.Object o && o == null)) { t.killed = true; continue; }
                t.elapsed += deltaTime;
                // Progress here is linear with no easing, whereas DOTween tweens use an OutQuad
                // ease by default.
                float k = t.duration <= 0 ? 1f : Mathf.Clamp01(t.elapsed / t.duration);
                t.apply(k);
                if (k >= 1f)
                {
                    t.killed = true;
                    if (t.onComplete != null)
                    {
                        try { t.onComplete(); }
                        catch (Exception e) { Debug.LogException(e); }
                    }
                }
            }
            tweens.RemoveAll(t => t.killed);
        }

        internal static int Kill(object target, bool complete)
        {
            int count = 0;
            foreach (var t in tweens.ToArray())
                if (!t.killed && Equals(t.target, target))
                {
                    if (complete) { t.apply(1f); t.onComplete?.Invoke(); }
                    t.killed = true;
                    count++;
                }
            return count;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
        /// <summary>
        /// Play does nothing in this stub, because every tween runs as soon as it is made.
        /// </summary>
        public static T Play<T>(this T t) where T : Tween => t;
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            float from = target.color.a;
            return DOTween.To(target, duration, k => { var c = target.color; c.a = Mathf.Lerp(from, endValue, k); target.color = c; });
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            float from = target.alpha;
            return DOTween.To(target, duration, k => target.alpha = Mathf.Lerp(from, endValue, k));
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
        {
            float from = target.anchoredPosition.x;
            return DOTween.To(target, duration, k => target.anchoredPosition = new Vector2(Mathf.Lerp(from, endValue, k), target.anchoredPosition.y));
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            float from = target.anchoredPosition.y;
            return DOTween.To(target, duration, k => target.anchoredPosition = new Vector2(target.anchoredPosition.x, Mathf.Lerp(from, endValue, k)));
        }

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
    }
}
