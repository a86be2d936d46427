/*
 * Calls Reset on the required TweenAlpha and re-enables it whenever this object is enabled.
 */
using UnityEngine;

[RequireComponent (typeof(TweenAlpha))]
public class ResetTweenAlpha : MonoBehaviour {

    void OnEnable()
    {
        TweenAlpha tween  = GetComponent<TweenAlpha>();
        tween.Reset();
        tween.enabled = true;
    }

}
