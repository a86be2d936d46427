// Stand-in for NGUI: UITweener, the base of the tweens (TweenScale, TweenAlpha, TweenPosition).
// Linear, played once; driven by Update like any MonoBehaviour.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public GameObject eventReceiver;
    public string callWhenFinished;
    public bool ignoreTimeScale;

    /// <summary>Progress, 0 (start value) to 1 (end value).</summary>
    public float factor;

    int direction = 1;
    float lastRealTime = -1f;

    /// <summary>Back to the start: factor 0 and the start value applied.</summary>
    public void Reset()
    {
        factor = 0f;
        lastRealTime = -1f;
        OnUpdate(0f);
    }

    /// <summary>Enables the tween, playing toward the end value (forward) or back to the start.</summary>
    public void Play(bool forward)
    {
        direction = forward ? 1 : -1;
        lastRealTime = -1f;
        enabled = true;
    }

    protected void OnEnable()
    {
        lastRealTime = -1f;
    }

    public void Update()
    {
        float delta;
        if (ignoreTimeScale)
        {
            float now = Time.unscaledTime;
            delta = lastRealTime < 0f ? 0f : now - lastRealTime;
            lastRealTime = now;
        }
        else
        {
            delta = Time.deltaTime;
        }

        if (duration > 0f) factor += direction * delta / duration;
        else factor = direction > 0 ? 1f : 0f;

        bool finished = direction > 0 ? factor >= 1f : factor <= 0f;
        factor = Mathf.Clamp01(factor);
        OnUpdate(factor);

        if (finished)
        {
            enabled = false;
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
                eventReceiver.SendMessage(callWhenFinished);
        }
    }

    /// <summary>Applies the value for progress f (0..1).</summary>
    protected abstract void OnUpdate(float f);
}
