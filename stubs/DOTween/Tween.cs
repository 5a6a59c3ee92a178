// Stand-in for DOTween (DG.Tweening): tweens, sequences, their settings and the per-frame update.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    /// <summary>Every ease runs linear.</summary>
    public enum Ease { Linear, InOutBack, InOutQuart, Flash }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, FastBeyond360 }
    public enum ScrambleMode { None, All }

    public static class DOTween
    {
        internal static readonly List<Tween> s_Live = new List<Tween>();

        public static Sequence Sequence() => Add(new Sequence());

        /// <summary>Drops every tween without completing it; returns how many.</summary>
        public static int KillAll()
        {
            int n = s_Live.Count;
            foreach (Tween t in s_Live) t.killed = true;
            s_Live.Clear();
            return n;
        }

        /// <summary>Called by the engine stand-in once a frame; tweens run on scaled time. A tween
        /// made during this call first moves on the next one.</summary>
        public static void ManualUpdate(float deltaTime, float unscaledDeltaTime)
        {
            foreach (Tween t in s_Live.ToArray()) t.Update(deltaTime);
        }

        internal static T Add<T>(T t) where T : Tween { s_Live.Add(t); return t; }

        /// <summary>Runs op on each live tween of the target (tweens inside a sequence are not
        /// matched); counts those it acted on.</summary>
        internal static int ForTarget(object target, Func<Tween, bool> op)
        {
            int n = 0;
            foreach (Tween t in s_Live.ToArray())
                if (t.target == target && !t.killed && op(t)) n++;
            return n;
        }
    }

    /// <summary>Position runs from 0 to loops * duration after the delay; each loop maps to a
    /// fraction 0..1 from the start value to the end value (backwards on odd Yoyo loops).</summary>
    public abstract class Tween
    {
        internal object target;
        internal float duration, delay, waited;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool autoKill = true, playing = true, started, completed, killed, owned;
        internal double pos;
        internal Action onComplete;

        // Frame times are floats: a remainder this small counts as reached.
        const double Eps = 1e-5;

        internal double Total => loops < 0 ? double.PositiveInfinity : Math.Max(loops, 1) * (double)duration;

        /// <summary>Captures the start values.</summary>
        internal abstract void Begin();
        internal abstract void Apply(float f);

        internal void Update(float dt)
        {
            if (target is UnityEngine.Object o && !o) { Kill(false); return; }
            if (!playing || completed || killed) return;
            if (waited < delay)
            {
                waited += dt;
                if (waited < delay - Eps) return;
                dt = Math.Max(0, waited - delay);
            }
            if (!started) { started = true; Begin(); }
            pos += dt;
            if (pos >= Total - Eps) Finish(); else Render();
        }

        /// <summary>Moves a tween owned by a sequence to a time local to its insertion point.</summary>
        internal void Goto(double local)
        {
            if (local < delay - Eps) return;
            if (!started) { started = true; Begin(); }
            pos = Math.Max(0, local - delay);
            if (pos >= Total - Eps) { if (!completed) Finish(); }
            else { completed = false; Render(); }
        }

        void Render()
        {
            double n = duration > 0 ? pos / duration : 1;
            if (Math.Abs(n - Math.Round(n)) < Eps) n = Math.Round(n);
            int k = (int)n;
            float f = (float)(n - k);
            if (f == 0 && k > 0) { k--; f = 1; }
            Show(k, f);
        }

        void Show(int loop, float f) => Apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - f : f);

        void Finish()
        {
            Show(loops >= 0 ? Math.Max(loops, 1) - 1 : duration > 0 ? (int)(pos / duration) : 0, 1);
            completed = true;
            onComplete?.Invoke();
            if (autoKill && !owned) Kill(false);
        }

        internal virtual void Rewind()
        {
            pos = 0;
            completed = false;
            if (started) Apply(0);
        }

        internal void Kill(bool complete)
        {
            if (killed) return;
            if (complete) Complete();
            killed = true;
            DOTween.s_Live.Remove(this);
        }

        /// <summary>Jumps to the end value and runs OnComplete; an endless loop ends its current
        /// round.</summary>
        public void Complete()
        {
            if (killed || completed) return;
            waited = delay;
            if (!started) { started = true; Begin(); }
            Finish();
        }

        /// <summary>Rewinds to the start values and plays again, also once finished.</summary>
        public void Restart(bool includeDelay = true)
        {
            if (killed) return;
            playing = true;
            if (includeDelay) waited = 0;
            Rewind();
        }
    }

    public class Tweener : Tween
    {
        readonly Func<Action<float>> m_Start;
        Action<float> m_Apply;

        /// <summary>start captures the start values and returns the setter for a fraction 0..1.</summary>
        internal Tweener(object target, float duration, Func<Action<float>> start)
        {
            this.target = target;
            this.duration = duration;
            m_Start = start;
        }

        internal override void Begin() => m_Apply = m_Start();
        internal override void Apply(float f) => m_Apply(f);
    }

    /// <summary>Owns its tweens: they run only through it.</summary>
    public sealed class Sequence : Tween
    {
        readonly List<(Tween tween, float at)> m_Items = new List<(Tween, float)>();

        internal Sequence() { }

        public Sequence Append(Tween t) => Insert(duration, t);

        public Sequence Insert(float atPosition, Tween t)
        {
            DOTween.s_Live.Remove(t);
            t.owned = true;
            m_Items.Add((t, atPosition));
            duration = Math.Max(duration, atPosition + t.delay + Math.Max(t.loops, 1) * t.duration);
            return this;
        }

        internal override void Begin() { }

        internal override void Apply(float f)
        {
            foreach (var (tween, at) in m_Items) tween.Goto(f * (double)duration - at);
        }

        internal override void Rewind()
        {
            pos = 0;
            completed = false;
            for (int i = m_Items.Count - 1; i >= 0; i--) m_Items[i].tween.Rewind();
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween => t;
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T OnComplete<T>(this T t, Action action) where T : Tween { t.onComplete = action; return t; }
        public static T Pause<T>(this T t) where T : Tween { t.playing = false; return t; }
    }
}
