// Stand-in for the Unity engine: Object, the base of everything the engine owns, with Unity's null semantics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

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

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (o is null && other != null) return false;
            return CompareObjects(this, o);
        }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj)
        {
            if (!IsAlive(obj)) return;
            if (obj is GameObject go) GameObject.DestroyImmediateInternal(go);
            else if (obj is Transform) Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
            else if (obj is Component c) GameObject.DestroyComponentInternal(c);
            else obj.destroyed = true;
        }

        /// <summary>The delay is ignored: destruction is immediate.</summary>
        public static void Destroy(Object obj, float t) { Destroy(obj); }

        public static void DestroyObject(Object obj) { Destroy(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go is null && target is Component c) go = c.gameObject;
            if (!IsAlive(go)) return;
            Transform t = go.transform;
            while (!(t.m_parent is null)) t = t.m_parent;
            t.gameObject.persistent = true;
        }

        public static Object Instantiate(Object original)
        {
            return InstantiateInternal(original, false, Vector3.zero, Quaternion.identity);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return InstantiateInternal(original, true, position, rotation);
        }

        static Object InstantiateInternal(Object original, bool place, Vector3 position, Quaternion rotation)
        {
            if (!IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject;
            if (src is null && original is Component comp) src = comp.gameObject;
            if (src is null)
            {
                Object copy = (Object)original.MemberwiseClone();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var created = new List<GameObject>();
            GameObject root = CloneTree(src, null, map, created);
            root.name = src.name + "(Clone)";
            foreach (object clone in map.Values)
            {
                if (clone is Component c) RemapFields(c, map);
            }
            if (place)
            {
                root.transform.localPosition = position;
                root.transform.localRotation = rotation;
            }
            foreach (GameObject go in created) EngineHost.Register(go);
            if (root.activeInHierarchy) GameObject.PropagateActive(root, true);
            return original is Component ? (Object)map[original] : root;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map, List<GameObject> created)
        {
            var go = new GameObject(src.name, false);
            go.m_activeSelf = src.m_activeSelf;
            go.tag = src.tag;
            go.layer = src.layer;
            map[src] = go;
            created.Add(go);
            foreach (Component comp in src.components)
            {
                Component c = (Component)comp.MemberwiseClone();
                c.ResetForClone(go);
                go.components.Add(c);
                map[comp] = c;
                if (c is Transform t)
                {
                    go.m_transform = t;
                    t.m_parent = parent;
                    if (!(parent is null)) parent.children.Add(t);
                }
            }
            foreach (Transform child in src.transform.children.ToArray())
            {
                CloneTree(child.gameObject, go.transform, map, created);
            }
            return go;
        }

        // Points fields of a cloned game component at the clones of objects inside the original hierarchy.
        static void RemapFields(Component c, Dictionary<object, object> map)
        {
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                if (t.Namespace == "UnityEngine") continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.FieldType.IsValueType) continue;
                    object v = f.GetValue(c);
                    if (v is null) continue;
                    object nv = RemapValue(v, map);
                    if (!ReferenceEquals(nv, v)) f.SetValue(c, nv);
                }
            }
        }

        static object RemapValue(object v, Dictionary<object, object> map)
        {
            object r;
            if (v is Object) return map.TryGetValue(v, out r) ? r : v;
            if (v is Array a)
            {
                Array copy = (Array)a.Clone();
                if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
                {
                    for (int i = 0; i < copy.Length; i++)
                    {
                        object e = copy.GetValue(i);
                        if (e is Object && map.TryGetValue(e, out r)) copy.SetValue(r, i);
                    }
                }
                return copy;
            }
            Type type = v.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object e in (IList)v)
                {
                    copy.Add(e is Object && map.TryGetValue(e, out r) ? r : e);
                }
                return copy;
            }
            return v;
        }
    }
}
