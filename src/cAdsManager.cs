using System;

/// <summary>
/// Rewarded videos through the ad network. When a video ends, OnVideoAdFinished is raised with the
/// placement and reward type that it was played for.
/// </summary>
public class cAdsManager
{
	const string REWARDED_VIDEO = "rewardedVideo";

	public static event Action<AdPlacement, RewardType> OnVideoAdFinished;

	static cAdsManager instance;

	public static cAdsManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new cAdsManager();
			}
			return instance;
		}
	}

	public void PreLoadAds()
	{
		if (!AdNetwork.IsReady(REWARDED_VIDEO))
		{
			AdNetwork.Load(REWARDED_VIDEO);
		}
	}

	public void PlayRewardedVideo(AdPlacement placement, RewardType rewardType)
	{
		PreLoadAds();
		AdNetwork.Show(REWARDED_VIDEO, finished =>
		{
			if (finished && OnVideoAdFinished != null)
			{
				OnVideoAdFinished(placement, rewardType);
			}
		});
	}
}
