using UnityEngine;

/// <summary>
/// Turns the prize box slowly while it shows.
/// </summary>
public class ePrizeAnimate : MonoBehaviour
{
	void Update()
	{
		transform.localRotation = Quaternion.Euler(0f, Time.time * 90f, 0f);
	}
}
