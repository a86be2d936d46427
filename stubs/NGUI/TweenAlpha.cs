// Stand-in for NGUI: TweenAlpha, tweens the alpha of the UIWidget on the same object.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    float ownAlpha = 1f;

    /// <summary>The current alpha: the widget's if there is one, else kept here.</summary>
    public float value
    {
        get
        {
            UIWidget w = GetComponent<UIWidget>();
            return w != null ? w.alpha : ownAlpha;
        }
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
