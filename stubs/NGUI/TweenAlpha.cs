// Stand-in for NGUI: TweenAlpha, tweens the alpha of the UIWidget on the same object.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    float ownAlpha = 1f;

    /// <summary>The current alpha, also set on the widget if there is one.</summary>
    public float value
    {
        get { return ownAlpha; }
        set
        {
            ownAlpha = value;
            UIWidget w = GetComponent<UIWidget>();
            if (w != null) w.alpha = value;
        }
    }

    protected override void OnUpdate(float f)
    {
        value = Mathf.Lerp(from, to, f);
    }
}
