// Stand-in for UnityEngine.Transform and RectTransform: the hierarchy and the values the scripts
// and tweens move. Every transform is a RectTransform, as on a UI canvas.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal readonly List<Transform> m_Children = new List<Transform>();
        [NonSerialized] private Transform m_Parent;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion rotation { get; set; }
        public Quaternion localRotation { get => rotation; set => rotation = value; }

        public Transform parent => m_Parent;

        public int childCount => m_Children.Count;

        public Transform GetChild(int index) => m_Children[index];

        /// <summary>
        /// worldPositionStays is ignored here, and the local values are always kept. With true,
        /// Unity changes the local values so that the world position, rotation and scale stay the
        /// same.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            var before = gameObject.ActiveBehaviours();
            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            else Engine.RemoveRoot(gameObject);
            m_Parent = parent;
            if (parent != null) parent.m_Children.Add(this);
            else Engine.AddRoot(gameObject);
            gameObject.SendActivation(before);
        }

        public void SetAsLastSibling()
        {
            if (m_Parent == null) return;
            m_Parent.m_Children.Remove(this);
            m_Parent.m_Children.Add(this);
        }

        public IEnumerator GetEnumerator() => m_Children.ToArray().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
    }
}
