// Stand-in for Unity's player loop: the scene's root objects and one frame loop that the host and
// the tests drive (Engine.Step / Engine.Run). A frame: Time, Start, Update, coroutines, tweens,
// then the deferred destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The frame length Run uses.</summary>
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> Roots = new List<GameObject>();
        static readonly List<Object> s_ToDestroy = new List<Object>();

        internal static void AddRoot(GameObject go)
        {
            if (!go.m_IsAsset && !Roots.Contains(go)) Roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go) => Roots.Remove(go);

        internal static void DestroyLater(Object obj)
        {
            if (!s_ToDestroy.Contains(obj)) s_ToDestroy.Add(obj);
        }

        /// <summary>Empties the scene, the pending work, the tweens and the ad SDKs' handlers, for a fresh start.</summary>
        public static void Reset()
        {
            Roots.Clear();
            s_ToDestroy.Clear();
            DG.Tweening.DOTween.KillAll();
            GoogleMobileAds.Api.RewardBasedVideoAd.Instance = new GoogleMobileAds.Api.RewardBasedVideoAd();
            Vungle.Reset();
        }

        /// <summary>Runs frames of FrameTime for the given seconds.</summary>
        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 0.0001f; t += FrameTime) Step(FrameTime);
        }

        public static void Step(float dt)
        {
            Time.deltaTime = dt;
            Time.frameCount++;

            var behaviours = Roots.ToList().SelectMany(r => r.GetComponentsInChildren<MonoBehaviour>()).ToList();

            foreach (var b in behaviours.Where(b => !b.m_Started && b.isActiveAndEnabled))
            {
                b.m_Started = true;
                b.SendMessage("Start");
            }
            // Only Start and Update are sent here. Unity also calls Awake, FixedUpdate and
            // LateUpdate, and none of these is ever sent by this loop.
            foreach (var b in behaviours.Where(b => b.m_Started && b.isActiveAndEnabled && !b.m_Destroyed))
                b.SendMessage("Update");

            foreach (var b in behaviours.Where(b => !b.m_Destroyed))
                foreach (var co in b.m_Coroutines.ToList())
                    if (b.m_Coroutines.Contains(co) && co.Ready(dt)) co.MoveNext();

            DG.Tweening.DOTween.ManualUpdate(dt, dt);

            foreach (var obj in s_ToDestroy.ToList()) DestroyNow(obj);
            s_ToDestroy.Clear();
        }

        static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            // OnDestroy is never sent here, either for a destroyed component or for the behaviours
            // of a destroyed game object. Unity calls OnDestroy on them.
            if (obj is Component c)
            {
                if (c is Behaviour b && b.isActiveAndEnabled) b.SendEnabled(false);
                c.m_Destroyed = true;
                c.gameObject.m_Components.Remove(c);
                return;
            }
            var go = (GameObject)obj;
            if (go.activeInHierarchy) go.SetActive(false);
            foreach (var comp in go.GetComponentsInChildren<Component>(true)) comp.m_Destroyed = true;
            foreach (var child in go.GetComponentsInChildren<Transform>(true)) child.gameObject.m_Destroyed = true;
            var parent = go.transform.parent;
            if (parent != null) parent.m_Children.Remove(go.transform);
            RemoveRoot(go);
        }
    }

    public sealed class Coroutine
    {
        readonly MonoBehaviour m_Owner;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal readonly string m_MethodName;
        object m_Wait;
        float m_Waited;
        int m_Frame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            m_Owner = owner;
            m_Stack.Push(routine);
            m_MethodName = methodName;
        }

        internal void Stop() => m_Owner.m_Coroutines.Remove(this);

        /// <summary>Whether what the coroutine last yielded is over.</summary>
        internal bool Ready(float dt)
        {
            if (m_Frame == Time.frameCount) return false;
            switch (m_Wait)
            {
                case WaitForSeconds w:
                    m_Waited += dt;
                    return m_Waited >= w.m_Seconds - 0.0001f;
                case WWW www:
                    return www.isDone;
                case Coroutine co:
                    return !co.m_Owner.m_Coroutines.Contains(co);
                default:
                    return true;
            }
        }

        internal void MoveNext()
        {
            while (m_Stack.Count > 0)
            {
                IEnumerator top = m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Stop(); return; }
                if (!more) { m_Stack.Pop(); continue; }
                if (top.Current is IEnumerator nested) { m_Stack.Push(nested); continue; }
                m_Wait = top.Current;
                m_Waited = 0;
                m_Frame = Time.frameCount;
                return;
            }
            Stop();
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }
}
