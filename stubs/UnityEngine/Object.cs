// Stand-in for the Unity engine: Object, the base of everything the engine owns, with Unity's null semantics.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private string m_name = "";
        internal bool destroyed;

        public virtual string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        internal static bool IsAlive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        // Unity's comparison: a destroyed object equals null; two live objects are equal only if the same.
        static bool CompareObjects(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null), bNull = ReferenceEquals(b, null);
            if (aNull && bNull) return true;
            if (bNull) return !IsAlive(a);
            if (aNull) return !IsAlive(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator ==(Object a, Object b) { return CompareObjects(a, b); }
        public static bool operator !=(Object a, Object b) { return !CompareObjects(a, b); }
        public static implicit operator bool(Object exists) { return IsAlive(exists); }

        /// <summary>
        /// Destruction happens at once in this stub; Unity's Destroy waits until after the current
        /// Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) GameObject.DestroyImmediateInternal(go);
            else GameObject.DestroyComponentInternal((Component)obj);
        }

        public static void DestroyObject(Object obj) { Destroy(obj); }

        /// <summary>
        /// Only a GameObject is accepted here, and a component throws InvalidCastException; Unity
        /// also accepts a component and keeps its GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).persistent = true;
        }

        /// <summary>
        /// A component here throws InvalidCastException; Unity clones its GameObject.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            return InstantiateInternal((GameObject)original, false, Vector3.zero, Quaternion.identity);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return InstantiateInternal((GameObject)original, true, position, rotation);
        }

        // A copy of the object and its components (the prefabs here have no children and no scripts).
        static GameObject InstantiateInternal(GameObject src, bool place, Vector3 position, Quaternion rotation)
        {
            var go = new GameObject(src.name + "(Clone)", false);
            go.m_activeSelf = src.m_activeSelf;
            go.tag = src.tag;
            go.layer = src.layer;
            foreach (Component comp in src.components)
            {
                Component c = (Component)comp.MemberwiseClone();
                c.m_gameObject = go;
                go.components.Add(c);
                if (c is Transform t)
                {
                    go.m_transform = t;
                    t.m_parent = null;
                    t.children = new List<Transform>();
                }
            }
            if (place)
            {
                go.transform.localPosition = position;
                go.transform.localRotation = rotation;
            }
            EngineHost.Register(go);
            return go;
        }
    }
}
