/*
 * Picks a random reward type for a fairy ad, leaving out Potions for two days after the potion
 * video time stamp; it stores nothing itself.
 */
using UnityEngine;

public static class cAdsOnFairy  {
	
	public static RewardType currentRewardType;

	public static RewardType GetRandomRewardType()
	{
		int lowerBoundRange = 1;
		int upperBoundRange= 6;
		double currentUnixTime = cUtils.ConvertFromTimeToUnix(System.DateTime.Now);
		
		// If fewer than 2*24*60*60 seconds have passed since VideoForPotionTimeStamp, the
		// exclusive upper bound drops to 5, so Range yields 1 to 4 and Potions cannot be picked.
		// Otherwise it yields 1 to 5, each value equally likely.
		if(currentUnixTime - cMasterPrefs.Instance.VideoForPotionTimeStamp < 2*24*60*60)
		{
			upperBoundRange = 5;
		}
		
		int randNum = UnityEngine.Random.Range(lowerBoundRange, upperBoundRange);
		if(randNum == 1)
			return RewardType.Coins;
		else if(randNum == 2)
			return RewardType.Bucks;
		else if(randNum == 3)
			return RewardType.SpinTokens;
		else if(randNum == 4)
			return RewardType.GoldBars;
		else if(randNum == 5)
			return RewardType.Potions;
		else
			return RewardType.Coins;
	}
}
