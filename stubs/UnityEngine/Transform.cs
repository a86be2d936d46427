// Stand-in for the Unity engine: Transform (translation-only hierarchy: world = parent world + local).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform m_parent;
        internal List<Transform> children = new List<Transform>();

        internal Transform() { }

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get { return m_parent is null ? localPosition : m_parent.position + localPosition; }
            set { localPosition = m_parent is null ? value : value - m_parent.position; }
        }

        /// <summary>World rotation is taken to be the local one.</summary>
        public Quaternion rotation
        {
            get { return localRotation; }
            set { localRotation = value; }
        }

        /// <summary>Setting (on an object without a parent yet) keeps the world position.</summary>
        public Transform parent
        {
            get { return m_parent; }
            set
            {
                GameObject go = gameObject;
                bool was = go.activeInHierarchy;
                Vector3 world = position;
                m_parent = value;
                value.children.Add(this);
                position = world;
                bool now = go.activeInHierarchy;
                if (was != now) GameObject.PropagateActive(go, now);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>Direct child by name, or null.</summary>
        public Transform Find(string name)
        {
            foreach (Transform c in children)
            {
                if (c.name == name) return c;
            }
            return null;
        }

        public Transform FindChild(string name) { return Find(name); }
    }
}
