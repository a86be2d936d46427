using System;
using UnityEngine;

/// <summary>
/// The gift box that flies over the table. Tapping it collects one of the gifts.
/// </summary>
public class cFlyingBox : MonoBehaviour
{
	public static event Action<RewardType> OnFlyingBoxRewardReceived;

	static readonly RewardType[] gifts = { RewardType.Coins, RewardType.Bucks, RewardType.SpinTokens, RewardType.GoldBars };

	void OnClick()
	{
		RewardType gift = gifts[UnityEngine.Random.Range(0, gifts.Length)];
		if (OnFlyingBoxRewardReceived != null)
		{
			OnFlyingBoxRewardReceived(gift);
		}
		Destroy(gameObject);
	}
}
