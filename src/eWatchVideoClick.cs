using UnityEngine;

/// <summary>
/// A "watch video" button: a click plays a rewarded video for its placement and reward type. The
/// fairy's button plays for the reward that its confirmation dialog rolled.
/// </summary>
public class eWatchVideoClick : MonoBehaviour
{
	public AdPlacement placement;
	public RewardType rewardType;

	void OnClick()
	{
		RewardType reward = placement == AdPlacement.Fairy ? cAdsOnFairy.currentRewardType : rewardType;
		cAdsManager.Instance.PlayRewardedVideo(placement, reward);
	}
}
