// Stand-in for the Unity engine: MonoBehaviour, coroutines and their yield instructions.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;   // Awake sent
        internal bool started;  // Start sent
        internal bool live;     // OnEnable sent and not yet matched by OnDisable

        public void StartCoroutine(IEnumerator routine)
        {
            EngineHost.StartCoroutine(this, routine);
        }

        public void StartCoroutine(string methodName)
        {
            EngineHost.StartCoroutine(this, (IEnumerator)EngineHost.FindMethod(GetType(), methodName).Invoke(this, null));
        }

        public void StopAllCoroutines() { EngineHost.StopCoroutines(this); }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // A running coroutine.
    internal sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int yieldFrame;          // frame in which it last yielded; it resumes in a later frame
        internal float resumeTime = -1f;  // WaitForSeconds
    }

    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}
