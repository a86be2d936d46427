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
        static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Time always advances by this fixed sixtieth of a second per Frame call, unlike Unity,
        /// where each frame's time follows the measured real frame duration.
        /// </summary>
        const float FrameTime = 1f / 60f;

        /// <summary>Loads a scene at once, as the engine does at start (no OnLevelWasLoaded).</summary>
        public static void LoadFirstScene(string name)
        {
            SetScene(name);
            if (sceneBuilder != null) sceneBuilder(name);
        }

        /// <summary>One frame: pending scene load, time, Start, Update, then due coroutines.</summary>
        public static void Frame()
        {
            if (s_pendingLevel != null)
            {
                string name = s_pendingLevel;
                s_pendingLevel = null;
                LoadScene(name);
            }

            Time.Advance(FrameTime);

            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour mb in behaviours)
            {
                if (!mb.started && mb.awoken && IsActiveAndEnabled(mb))
                {
                    mb.started = true;
                    Send(mb, "Start", null);
                }
            }
            foreach (MonoBehaviour mb in behaviours)
            {
                if (mb.started && IsActiveAndEnabled(mb)) Send(mb, "Update", null);
            }

            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (Time.frameCount <= co.yieldFrame) continue;
                if (Time.time < co.resumeTime) continue;
                Step(co);
            }
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++) Frame();
        }

        /// <summary>Sends OnApplicationPause(paused) to all active MonoBehaviours.</summary>
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (IsActiveAndEnabled(mb)) Send(mb, "OnApplicationPause", paused);
            }
        }

        /// <summary>Sends OnApplicationQuit to all active MonoBehaviours.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (IsActiveAndEnabled(mb)) Send(mb, "OnApplicationQuit", null);
            }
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
                if (go.transform.m_parent is null && !go.persistent) Object.Destroy(go);
            }
            SetScene(name);
            if (sceneBuilder != null) sceneBuilder(name);
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (IsActiveAndEnabled(mb)) Send(mb, "OnLevelWasLoaded", sceneIndex);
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
            return !mb.destroyed && mb.m_gameObject.activeInHierarchy;
        }

        static bool IsActiveAndEnabled(MonoBehaviour mb) { return mb.m_enabled && IsAlive(mb); }

        // Awake (once) then OnEnable, when the behaviour's object is active.
        internal static void Activate(MonoBehaviour mb)
        {
            if (!IsAlive(mb)) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake", null);
            }
            if (mb.m_enabled && !mb.live && IsAlive(mb))
            {
                mb.live = true;
                Send(mb, "OnEnable", null);
            }
        }

        internal static void Deactivate(MonoBehaviour mb, bool stopCoroutines)
        {
            if (stopCoroutines) StopCoroutines(mb);
            if (mb.live)
            {
                mb.live = false;
                Send(mb, "OnDisable", null);
            }
        }

        /// <summary>Finds a message method by name (any access, anywhere in the class hierarchy).</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            var key = (type, name);
            MethodInfo found;
            if (s_methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name) { found = m; break; }
                }
            }
            s_methods[key] = found;
            return found;
        }

        // Calls a message, with arg if it takes one; exceptions are logged (as Unity does) and the caller goes on.
        internal static void Send(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return;
            try
            {
                // The return value is dropped, so a message method that returns IEnumerator, such
                // as an IEnumerator Start, runs none of its body here, unlike Unity, which runs it
                // as a coroutine.
                m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (!IsAlive(mb))
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return;
            }
            var co = new Coroutine { owner = mb, routine = routine };
            coroutines.Add(co);
            Step(co);
        }

        // Runs a coroutine up to its next yield: `yield return 0` waits a frame, WaitForSeconds its time.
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
                Finish(co);
                return;
            }
            co.yieldFrame = Time.frameCount;
            // Any yielded value other than WaitForSeconds, including another coroutine, only waits
            // one frame here, unlike Unity, which waits for a yielded coroutine to finish.
            co.resumeTime = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : -1f;
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
        }

        internal static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (ReferenceEquals(co.owner, mb)) Finish(co);
            }
        }
    }
}
