using System.Collections;
using UnityEngine;

/// <summary>
/// The spin of the upcoming prize's sprite when it changes; at its end the new sprite shows and the
/// callback is sent to the target.
/// </summary>
public class cUpcomingPrizeAnim : MonoBehaviour
{
	const float ANIM_TIME = 1f;

	public void PlayAnim(string spriteName, GameObject target, string callback)
	{
		StopAllCoroutines();
		StartCoroutine(Animate(spriteName, target, callback));
	}

	public void StopAnim()
	{
		StopAllCoroutines();
	}

	IEnumerator Animate(string spriteName, GameObject target, string callback)
	{
		cAudio.PlaySound(cAudio.Sound.upcomingPrizeStart);
		yield return new WaitForSeconds(ANIM_TIME);
		UISprite sprite = GetComponent<UISprite>();
		sprite.spriteName = spriteName;
		sprite.MakePixelPerfect();
		cAudio.PlaySound(cAudio.Sound.upcomingPrizeEnd);
		target.SendMessage(callback);
	}
}
