/*
 * Fills a reward-amount table with fixed video-ad or gift amounts, one per reward type.
 * SetVideoRewards writes all five types, while SetFreeRewards writes four and leaves any Potions
 * entry untouched.
 */
using System.Collections.Generic;

public class RewardSetter
{
    #region Private variables

    /// <summary>
    /// Amounts are per grant; a video coin reward, for example, adds 20 coins.
    /// </summary>
    private int videoCoinReward = 20;
    private int videoGoldBarReward = 15;
    private int videoPotionReward = 1;
    private int videoSpinReward = 1;
    private int videoBuckReward = 2;
    private int giftCoinReward = 5;
    private int giftGoldBarReward = 5;
    private int giftSpinReward = 1;
    private int giftBuckReward = 2;

    #endregion

    #region Public Api's
    public void SetVideoRewards(IDictionary<RewardType, int> data)
    {
        data[RewardType.Coins] = videoCoinReward;
        data[RewardType.Bucks] = videoBuckReward;
        data[RewardType.SpinTokens] = videoSpinReward;
        data[RewardType.Potions] = videoPotionReward;
        data[RewardType.GoldBars] = videoGoldBarReward;
    }

    public void SetFreeRewards(IDictionary<RewardType, int> data)
    {
        data[RewardType.Coins] = giftCoinReward;
        data[RewardType.Bucks] = giftBuckReward;
        data[RewardType.SpinTokens] = giftSpinReward;
        data[RewardType.GoldBars] = giftGoldBarReward;
    }
    #endregion

}
