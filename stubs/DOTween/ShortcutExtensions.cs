// Stand-in for DOTween's shortcut extensions (DG.Tweening): the DO... methods the scripts call on
// components, and the ones acting on every live tween of a component.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static Tweener To(Component target, float duration, Func<Action<float>> start) =>
            DOTween.Add(new Tweener(target, duration, start));

        // Exact at both ends.
        static float L(float a, float b, float t) => t >= 1 ? b : a + (b - a) * t;
        static Vector3 L(Vector3 a, Vector3 b, float t) => new Vector3(L(a.x, b.x, t), L(a.y, b.y, t), L(a.z, b.z, t));
        static Vector2 L(Vector2 a, Vector2 b, float t) => new Vector2(L(a.x, b.x, t), L(a.y, b.y, t));

        /// <summary>Decaying swing toward the punch (back swings scaled by elasticity); 0 at both ends.</summary>
        static float Punch(float t, int vibrato, float elasticity)
        {
            if (t <= 0 || t >= 1) return 0;
            float s = (float)(Math.Sin(t * Math.PI * Math.Max(vibrato, 1)) * (1 - t));
            return s < 0 ? s * elasticity : s;
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration) =>
            To(target, duration, () =>
            {
                float a = target.color.a;
                return t => { Color c = target.color; c.a = L(a, endValue, t); target.color = c; };
            });

        public static Tweener DOColor(this Graphic target, Color endValue, float duration) =>
            To(target, duration, () =>
            {
                Color c = target.color;
                return t => target.color = new Color(L(c.r, endValue.r, t), L(c.g, endValue.g, t), L(c.b, endValue.b, t), L(c.a, endValue.a, t));
            });

        /// <summary>Types endValue in, character by character, over the duration (no scrambling).</summary>
        public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled = true,
            ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null) =>
            To(target, duration, () => t => target.text = endValue.Substring(0, (int)(endValue.Length * Math.Min(t, 1f))));

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            To(target, duration, () => { Vector3 s = target.localScale; return t => target.localScale = L(s, endValue, t); });

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
            To(target, duration, () => { Vector3 p = target.localPosition; return t => target.localPosition = L(p, endValue, t); });

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) =>
            To(target, duration, () =>
            {
                float x = target.localPosition.x;
                return t => { Vector3 p = target.localPosition; p.x = L(x, endValue, t); target.localPosition = p; };
            });

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) =>
            To(target, duration, () =>
            {
                float y = target.localPosition.y;
                return t => { Vector3 p = target.localPosition; p.y = L(y, endValue, t); target.localPosition = p; };
            });

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration) =>
            To(target, duration, () => { Vector2 p = target.anchoredPosition; return t => target.anchoredPosition = L(p, endValue, t); });

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration) =>
            To(target, duration, () =>
            {
                float y = target.anchoredPosition.y;
                return t => { Vector2 p = target.anchoredPosition; p.y = L(y, endValue, t); target.anchoredPosition = p; };
            });

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration) =>
            To(target, duration, () => { Vector2 s = target.sizeDelta; return t => target.sizeDelta = L(s, endValue, t); });

        /// <summary>Interpolates the Euler angles as given, in either mode.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            To(target, duration, () =>
            {
                // This stub ignores mode. Euler angles read back from a quaternion lie between 0
                // and 360, so a tween on z from 350 to 10 turns 340 degrees backward here, while
                // DOTween's Fast mode takes the 20 degree path.
                Vector3 e = target.rotation.eulerAngles;
                return t => target.rotation = Quaternion.Euler(L(e, endValue, t));
            });

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration) =>
            To(target, duration, () =>
            {
                Vector3 e = target.localRotation.eulerAngles;
                return t => target.localRotation = Quaternion.Euler(L(e, endValue, t));
            });

        public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity) =>
            To(target, duration, () =>
            {
                Vector3 p = target.localPosition;
                return t => target.localPosition = p + punch * Punch(t, vibrato, elasticity);
            });

        /// <summary>
        /// The snapping argument is ignored in this stub, so positions keep their fractions.
        /// DOTween rounds them to whole values when snapping is true.
        /// </summary>
        public static Tweener DOPunchAnchorPos(this RectTransform target, Vector2 punch, float duration, int vibrato, float elasticity, bool snapping) =>
            To(target, duration, () =>
            {
                Vector2 p = target.anchoredPosition;
                return t => target.anchoredPosition = p + punch * Punch(t, vibrato, elasticity);
            });

        /// <summary>Kills the target's tweens (completing them first if asked); returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false) =>
            DOTween.ForTarget(target, t => { t.Kill(complete); return true; });

        /// <summary>Sends the target's unfinished tweens to their end, running OnComplete.</summary>
        public static int DOComplete(this Component target, bool withCallbacks = false) =>
            DOTween.ForTarget(target, t => { if (t.completed) return false; t.Complete(); return true; });

        public static int DORestart(this Component target, bool includeDelay = true) =>
            DOTween.ForTarget(target, t => { t.Restart(includeDelay); return true; });

        public static int DOPause(this Component target) =>
            DOTween.ForTarget(target, t => { bool was = t.playing && !t.completed; t.playing = false; return was; });

        public static int DOPlayForward(this Component target) =>
            DOTween.ForTarget(target, t => { if (t.playing || t.completed) return false; t.playing = true; return true; });
    }
}
