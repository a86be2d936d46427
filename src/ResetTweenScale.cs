/*
 * Calls Reset on the required TweenScale and re-enables it whenever this object is enabled.
 */
using UnityEngine;

[RequireComponent (typeof(TweenScale))]
public class ResetTweenScale : MonoBehaviour 
{
    void OnEnable()
    {
        TweenScale tween = GetComponent<TweenScale>();
        tween.Reset();
        tween.enabled = true;
    }

}
