// Stand-in for the Unity engine: Transform (translation-only hierarchy: world = parent world + local).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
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

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        /// <summary>Setting keeps the world position.</summary>
        public Transform parent
        {
            get { return m_parent; }
            set
            {
                Transform p = IsAlive(value) ? value : null;
                if (ReferenceEquals(p, m_parent)) return;
                GameObject go = gameObject;
                bool was = go.activeInHierarchy;
                Vector3 world = position;
                if (!(m_parent is null)) m_parent.children.Remove(this);
                m_parent = p;
                if (!(p is null)) p.children.Add(this);
                position = world;
                bool now = go.activeInHierarchy;
                if (was != now) GameObject.PropagateActive(go, now);
            }
        }

        public void SetParent(Transform p) { parent = p; }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>Direct child by name ("a/b" paths walk down), or null.</summary>
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children)
                {
                    if (c.name == part) { next = c; break; }
                }
                if (next is null) return null;
                t = next;
            }
            return t;
        }

        public Transform FindChild(string name) { return Find(name); }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        internal override void ResetForClone(GameObject go)
        {
            base.ResetForClone(go);
            children = new List<Transform>();
        }
    }
}
