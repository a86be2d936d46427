// Stand-in for the Unity engine: Component and Behaviour.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject.transform; } }
        public string tag { get { return m_gameObject.tag; } }

        /// <summary>
        /// Read-only here, unlike Unity, where setting a component's name renames its GameObject.
        /// </summary>
        public override string name
        {
            get { return m_gameObject.name; }
        }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        /// <summary>For a MonoBehaviour on an active object, switching sends OnEnable/OnDisable.</summary>
        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (this is MonoBehaviour mb)
                {
                    if (value) EngineHost.Activate(mb);
                    else EngineHost.Deactivate(mb, false);
                }
            }
        }
    }
}
