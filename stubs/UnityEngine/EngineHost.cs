// Stand-in for the Unity engine: EngineHost, the host side that plays the engine's part (scenes, frames, messages, coroutines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>Called with a scene's name when that scene loads; creates the scene's GameObjects.</summary>
        public static Action<string> sceneBuilder;

        /// <summary>Scene names in build order (index = build index).</summary>
        public static List<string> buildScenes = new List<string>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static string sceneName = "";
        internal static int sceneIndex = -1;
        static string s_pendingLevel;
        static readonly Dictionary<(Type, string, bool), MethodInfo> s_methods = new Dictionary<(Type, string, bool), MethodInfo>();

        public static IEnumerable<GameObject> AllObjects { get { return objects.ToArray(); } }

        /// <summary>Loads a scene at once, as the engine does at start (no OnLevelWasLoaded).</summary>
        public static void LoadFirstScene(string name)
        {
            SetScene(name);
            if (sceneBuilder != null) sceneBuilder(name);
        }

        /// <summary>One frame: pending scene load, time, Start, Update, then due coroutines.</summary>
        public static void Frame(float dt = 1f / 60f)
        {
            if (s_pendingLevel != null)
            {
                string name = s_pendingLevel;
                s_pendingLevel = null;
                LoadScene(name);
            }

            Time.Advance(dt);

            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour mb in behaviours)
            {
                if (!mb.started && mb.awoken && IsActiveAndEnabled(mb))
                {
                    mb.started = true;
                    Send(mb, "Start", null, false);
                }
            }
            foreach (MonoBehaviour mb in behaviours)
            {
                if (mb.started && IsActiveAndEnabled(mb)) Send(mb, "Update", null, false);
            }

            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (!IsAlive(co.owner))
                {
                    Finish(co);
                    continue;
                }
                if (Time.frameCount <= co.yieldFrame) continue;
                if (co.resumeTime >= 0f && Time.time < co.resumeTime) continue;
                if (co.waitFor != null && !co.waitFor.done) continue;
                if (co.waitWww != null && !co.waitWww.isDone) continue;
                Step(co);
            }
        }

        public static void Frames(int n, float dt = 1f / 60f)
        {
            for (int i = 0; i < n; i++) Frame(dt);
        }

        public static void RunSeconds(float seconds, float dt = 1f / 60f)
        {
            int n = (int)Math.Ceiling(seconds / dt - 1e-4);
            Frames(n, dt);
        }

        /// <summary>Sends OnApplicationPause(paused) to all active MonoBehaviours.</summary>
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (IsActiveAndEnabled(mb)) Send(mb, "OnApplicationPause", paused, true);
            }
        }

        /// <summary>Sends OnApplicationQuit to all active MonoBehaviours.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (IsActiveAndEnabled(mb)) Send(mb, "OnApplicationQuit", null, false);
            }
        }

        /// <summary>Destroys every object (persistent too) and resets time, input, logs, analytics and the scene.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && go.transform.m_parent is null) Object.Destroy(go);
            }
            foreach (GameObject go in objects.ToArray()) Object.Destroy(go);
            objects.Clear();
            coroutines.Clear();
            s_pendingLevel = null;
            Time.Reset();
            Input.mousePosition = Vector3.zero;
            Debug.messages.Clear();
            UnityEngine.Analytics.Analytics.events.Clear();
            sceneName = "";
            sceneIndex = -1;
        }

        internal static void QueueLoad(string name) { s_pendingLevel = name; }

        internal static void Register(GameObject go) { objects.Add(go); }

        static void SetScene(string name)
        {
            sceneName = name;
            sceneIndex = buildScenes.IndexOf(name);
        }

        static void LoadScene(string name)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && go.transform.m_parent is null && !go.persistent) Object.Destroy(go);
            }
            SetScene(name);
            if (sceneBuilder != null) sceneBuilder(name);
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (IsActiveAndEnabled(mb)) Send(mb, "OnLevelWasLoaded", sceneIndex, true);
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour mb) list.Add(mb);
                }
            }
            return list;
        }

        static bool IsAlive(MonoBehaviour mb)
        {
            return !mb.destroyed && !(mb.m_gameObject is null) && mb.m_gameObject.activeInHierarchy;
        }

        static bool IsActiveAndEnabled(MonoBehaviour mb) { return mb.m_enabled && IsAlive(mb); }

        // Awake (once) then OnEnable, when the behaviour's object is active.
        internal static void Activate(MonoBehaviour mb)
        {
            if (!IsAlive(mb)) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake", null, false);
            }
            if (mb.m_enabled && !mb.live && IsAlive(mb))
            {
                mb.live = true;
                Send(mb, "OnEnable", null, false);
            }
        }

        internal static void Deactivate(MonoBehaviour mb, bool stopCoroutines)
        {
            if (stopCoroutines) StopCoroutines(mb, null);
            if (mb.live)
            {
                mb.live = false;
                Send(mb, "OnDisable", null, false);
            }
        }

        /// <summary>Finds a message method by name (any access, anywhere in the class hierarchy) with 0 or 1 parameter.</summary>
        internal static MethodInfo FindMethod(Type type, string name, bool hasArg)
        {
            var key = (type, name, hasArg);
            MethodInfo found;
            if (s_methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n > 1) continue;
                    if (found == null || n == (hasArg ? 1 : 0)) found = m;
                }
            }
            s_methods[key] = found;
            return found;
        }

        // Calls a message; exceptions are logged (as Unity does) and the caller goes on.
        internal static void Send(MonoBehaviour mb, string name, object arg, bool hasArg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, hasArg);
            if (m == null) return;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                Type pt = ps[0].ParameterType;
                args = new[] { hasArg ? arg : (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
            }
            try
            {
                object result = m.Invoke(mb, args);
                if (result is IEnumerator routine) StartCoroutine(mb, routine, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                Debug.LogError("Coroutine couldn't be started: routine is null.");
                return null;
            }
            if (!IsAlive(mb))
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = mb, routine = routine, methodName = methodName };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        // Runs a coroutine up to its next yield and records what it waits for.
        static void Step(Coroutine co)
        {
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more || co.done)
            {
                bool completed = !co.done;
                Finish(co);
                if (completed) ResumeWaiters(co);
                return;
            }
            object y = co.routine.Current;
            co.yieldFrame = Time.frameCount;
            co.resumeTime = -1f;
            co.waitFor = null;
            co.waitWww = null;
            if (y is WaitForSeconds w) co.resumeTime = Time.time + w.seconds;
            else if (y is Coroutine c) co.waitFor = c;
            else if (y is WWW www) co.waitWww = www;
            else if (y is IEnumerator nested) co.waitFor = StartCoroutine(co.owner, nested, null);
        }

        // Like Unity, a coroutine waiting on one that just completed goes on at once (not in the frame it yielded).
        static void ResumeWaiters(Coroutine finished)
        {
            foreach (Coroutine w in coroutines.ToArray())
            {
                if (ReferenceEquals(w.waitFor, finished) && !w.done && IsAlive(w.owner) && Time.frameCount > w.yieldFrame) Step(w);
            }
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
        }

        internal static void StopCoroutines(MonoBehaviour mb, string methodName)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (ReferenceEquals(co.owner, mb) && (methodName == null || co.methodName == methodName)) Finish(co);
            }
        }
    }
}
