// Stand-in for the Unity engine: MonoBehaviour, coroutines and their yield instructions.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;   // Awake sent
        internal bool started;  // Start sent
        internal bool live;     // OnEnable sent and not yet matched by OnDisable

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineHost.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = EngineHost.FindMethod(GetType(), methodName, false);
            if (m is null || m.GetParameters().Length != 0 || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return EngineHost.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
        }

        public void StopAllCoroutines() { EngineHost.StopCoroutines(this, null); }

        /// <summary>Stops the coroutines of this behaviour started with StartCoroutine(methodName).</summary>
        public void StopCoroutine(string methodName) { EngineHost.StopCoroutines(this, methodName); }

        internal override void ResetForClone(GameObject go)
        {
            base.ResetForClone(go);
            awoken = false;
            started = false;
            live = false;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal int yieldFrame;          // frame in which it last yielded; it resumes in a later frame
        internal float resumeTime = -1f;  // WaitForSeconds
        internal Coroutine waitFor;       // yield return StartCoroutine(...)
        internal WWW waitWww;             // yield return www

        internal Coroutine() { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
