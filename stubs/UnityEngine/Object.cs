// Stand-in for UnityEngine.Object, GameObject, Component, Behaviour and MonoBehaviour: the scene
// hierarchy, components, Unity's messages, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        [NonSerialized] internal bool m_Destroyed;

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.m_Destroyed;

        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return !a && !b;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object o) => o is Object other ? this == other : o == null && !this;
        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// This returns the bare name. Unity's Object.ToString adds the type in parentheses after
        /// the name.
        /// </summary>
        public override string ToString() => name;

        /// <summary>Copies the object's whole hierarchy into the scene (see Cloner).</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject go = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = Cloner.Clone(go);
            copy.m_IsAsset = false;
            Engine.AddRoot(copy);
            // Only OnEnable reaches the copy's active behaviours here. Unity calls Awake on each
            // of them first, during Instantiate.
            copy.SendActivation(new List<Behaviour>());
            if (original is GameObject) return copy as T;
            return copy.GetComponent(original.GetType()) as T;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj) Engine.DestroyLater(obj);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_IsAsset = Resources.s_Building > 0;
        private bool m_Active = true;

        public GameObject(string name)
        {
            this.name = name;
            m_Components.Add(new RectTransform { m_GameObject = this });
            Engine.AddRoot(this);
        }

        public Transform transform => (Transform)m_Components[0];
        public GameObject gameObject => this;
        public bool activeSelf => m_Active;

        public bool activeInHierarchy
        {
            get
            {
                if (m_IsAsset || m_Destroyed) return false;
                Transform p = transform.parent;
                return m_Active && (p == null || p.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            var before = ActiveBehaviours();
            m_Active = value;
            SendActivation(before);
            if (!value)
                foreach (var mb in GetComponentsInChildren<MonoBehaviour>(true)) mb.StopAllCoroutines();
        }

        internal List<Behaviour> ActiveBehaviours() =>
            activeInHierarchy ? GetComponentsInChildren<Behaviour>().Where(b => b.enabled).ToList() : new List<Behaviour>();

        /// <summary>Calls OnDisable on the behaviours of <paramref name="before"/> no longer active and OnEnable on the newly active ones.</summary>
        internal void SendActivation(List<Behaviour> before)
        {
            var after = ActiveBehaviours();
            foreach (var b in before.Except(after)) b.SendEnabled(false);
            foreach (var b in after.Except(before)) b.SendEnabled(true);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            // A new behaviour gets only OnEnable here. Unity's AddComponent calls Awake first.
            if (c is Behaviour b && activeInHierarchy) b.SendEnabled(true);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type) => m_Components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.m_Destroyed);

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, list, includeInactive);
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> list, bool includeInactive)
        {
            if (!includeInactive && !go.m_Active) return;
            foreach (var c in go.m_Components)
                if (c is T t && !c.m_Destroyed) list.Add(t);
            foreach (Transform child in go.transform.m_Children.ToList())
                Collect(child.gameObject, list, includeInactive);
        }

        /// <summary>Finds an active scene object by name, or by a path of names split by '/'.</summary>
        public static GameObject Find(string name)
        {
            foreach (var root in Engine.Roots)
            {
                var found = Find(root, name.Split('/'), 0);
                if (found != null) return found;
            }
            return null;
        }

        static GameObject Find(GameObject go, string[] path, int i)
        {
            if (!go.activeInHierarchy) return null;
            if (go.name == path[i])
            {
                if (i == path.Length - 1) return go;
                foreach (Transform child in go.transform.m_Children.ToList())
                {
                    var found = Find(child.gameObject, path, i + 1);
                    if (found != null) return found;
                }
            }
            if (path.Length == 1 || i == 0)
            {
                foreach (Transform child in go.transform.m_Children.ToList())
                {
                    var found = Find(child.gameObject, path, 0);
                    if (found != null) return found;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject m_GameObject;

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject.transform;

        public new string name { get => m_GameObject.name; set => m_GameObject.name = value; }

        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentsInChildren<T>(includeInactive);

        /// <summary>Calls a message method by name, whatever its access, if the class has one.</summary>
        internal void SendMessage(string method)
        {
            for (Type t = GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                var m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    // The returned value is dropped. A Start written as an IEnumerator therefore
                    // runs none of its body, because an iterator does nothing until it is
                    // enumerated. Unity runs such a Start as a coroutine.
                    try { m.Invoke(this, null); }
                    catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                    return;
                }
            }
        }
    }

    public class Behaviour : Component
    {
        private bool m_Enabled = true;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (gameObject.activeInHierarchy) SendEnabled(value);
            }
        }

        public bool isActiveAndEnabled => m_Enabled && gameObject.activeInHierarchy;

        internal void SendEnabled(bool on) => SendMessage(on ? "OnEnable" : "OnDisable");
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool m_Started;
        [NonSerialized] internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);

        public Coroutine StartCoroutine(string methodName)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A method name that does not exist leaves m null, and Invoke then throws. Unity logs
            // that the coroutine couldn't be started instead.
            return StartCoroutine((IEnumerator)m.Invoke(this, null), methodName);
        }

        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            // The coroutine is started even when the game object is inactive. Unity refuses this
            // case and logs an error.
            var co = new Coroutine(this, routine, methodName);
            m_Coroutines.Add(co);
            co.MoveNext();
            return co;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.Stop();
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var co in m_Coroutines.Where(c => c.m_MethodName == methodName).ToList()) co.Stop();
        }

        public void StopAllCoroutines()
        {
            foreach (var co in m_Coroutines.ToList()) co.Stop();
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
