// Stand-in for NGUI: UITweener, the base of the tweens (TweenScale, TweenAlpha, TweenPosition).
// Linear, played once; driven by Update like any MonoBehaviour; when it ends it sends callWhenFinished to eventReceiver.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public GameObject eventReceiver;
    public string callWhenFinished;

    // Progress, 0 (start value) to 1 (end value).
    float factor;

    /// <summary>Back to the start: factor 0 and the start value applied.</summary>
    public void Reset()
    {
        factor = 0f;
        OnUpdate(0f);
    }

    /// <summary>Enables the tween, playing toward the end value.</summary>
    public void Play(bool forward)
    {
        enabled = true;
    }

    public void Update()
    {
        factor += Time.deltaTime / duration;
        bool finished = factor >= 1f;
        factor = Mathf.Clamp01(factor);
        OnUpdate(factor);
        if (!finished) return;
        enabled = false;
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished);
    }

    /// <summary>Applies the value for progress f (0..1).</summary>
    protected abstract void OnUpdate(float f);
}
