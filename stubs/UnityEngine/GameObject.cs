// Stand-in for the Unity engine: GameObject, with activation, components, messages and destruction.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform m_transform;
        internal bool m_activeSelf = true;
        internal bool persistent;
        private string m_tag = "Untagged";

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool register)
        {
            this.name = name;
            if (!register) return;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            components.Add(m_transform);
            EngineHost.Register(this);
        }

        public Transform transform { get { return m_transform; } }
        /// <summary>
        /// Any string is accepted here, unlike Unity, which throws when the tag is not defined in
        /// the project's tag list.
        /// </summary>
        public string tag { get { return m_tag; } set { m_tag = value; } }
        /// <summary>
        /// Any int is kept here, unlike Unity, which rejects a layer outside 0 to 31 with an error.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf { get { return m_activeSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !m_activeSelf) return false;
                Transform p = m_transform.m_parent;
                return p is null || p.gameObject.activeInHierarchy;
            }
        }

        /// <summary>
        /// Matches the whole name only, unlike Unity, where a name containing '/' is read as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in EngineHost.objects)
            {
                if (go.name == name && go.activeInHierarchy) return go;
            }
            return null;
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            bool was = activeInHierarchy;
            m_activeSelf = value;
            bool now = activeInHierarchy;
            if (was != now) PropagateActive(this, now);
        }

        // Sends Awake/OnEnable or OnDisable (stopping coroutines) through the hierarchy, in hierarchy order.
        internal static void PropagateActive(GameObject go, bool nowActive)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    if (nowActive) EngineHost.Activate(mb);
                    else EngineHost.Deactivate(mb, true);
                }
            }
            foreach (Transform child in go.m_transform.children.ToArray())
            {
                PropagateActive(child.gameObject, nowActive);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType);
            c.m_gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb) EngineHost.Activate(mb);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t) return t;
            }
            return default(T);
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return default(T);
            foreach (Component c in components)
            {
                if (c is T t) return t;
            }
            foreach (Transform child in m_transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>(includeInactive);
                if (found != null) return found;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            CollectInChildren(list, includeInactive);
            return list.ToArray();
        }

        void CollectInChildren<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in components)
            {
                if (c is T t) list.Add(t);
            }
            foreach (Transform child in m_transform.children)
            {
                child.gameObject.CollectInChildren(list, includeInactive);
            }
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        /// <summary>
        /// A message that no component handles passes silently here, unlike Unity, whose
        /// SendMessage logs an error for it by default.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destroyed) EngineHost.Send(mb, methodName, value);
            }
        }

        // Destruction: OnDisable for the whole hierarchy, then detach and unregister.
        internal static void DestroyImmediateInternal(GameObject go)
        {
            var all = new List<GameObject>();
            Collect(go, all);
            foreach (GameObject o in all)
            {
                foreach (Component c in o.components.ToArray())
                {
                    if (c is MonoBehaviour mb) EngineHost.Deactivate(mb, true);
                }
            }
            Transform parent = go.m_transform.m_parent;
            if (!(parent is null)) parent.children.Remove(go.m_transform);
            go.m_transform.m_parent = null;
            foreach (GameObject o in all)
            {
                o.destroyed = true;
                foreach (Component c in o.components) c.destroyed = true;
            }
            EngineHost.objects.RemoveAll(o => o.destroyed);
        }

        static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.m_transform.children) Collect(child.gameObject, all);
        }

        internal static void DestroyComponentInternal(Component c)
        {
            if (c is MonoBehaviour mb) EngineHost.Deactivate(mb, true);
            c.m_gameObject.components.Remove(c);
            c.destroyed = true;
        }
    }
}
