/*
 * Grants rewards when a flying box is clicked or a rewarded video ad finishes. Each handler first
 * refills the shared amount table from RewardSetter, with gift or video amounts. It then adds the
 * amount for the chosen reward type to the player's data, refreshes whichever UI shows that
 * currency, and shows a notification. Video rewards also stamp the potion time and send an ad
 * impression event. The component survives scene loads, and its handlers are subscribed only while
 * it is enabled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RewardController : MonoBehaviour
{

    #region Private Variables

    /// <summary>
    /// Holds the amounts for the current grant; each handler rewrites it before use, so its
    /// contents reflect whichever event came last.
    /// </summary>
    private Dictionary<RewardType, int> _rewardDict;
    private RewardSetter m_RewardSetter;

    #endregion

    #region Public Variables

    public static Action OnRewrdReceived;

    #endregion

    #region MonoBehaviour

    private void Start ()
    {
        DontDestroyOnLoad (gameObject);
        _rewardDict = new Dictionary<RewardType, int> ();
        m_RewardSetter = new RewardSetter ();
    }

    private void OnEnable ()
    {
        cFlyingBox.OnFlyingBoxRewardReceived += OnFlyingBoxClicked;
        cAdsManager.OnVideoAdFinished += AdFinished;
    }

    private void OnDisable ()
    {
        cFlyingBox.OnFlyingBoxRewardReceived -= OnFlyingBoxClicked;
        cAdsManager.OnVideoAdFinished -= AdFinished;

    }

    #endregion

    #region Private methods

    private void OnFlyingBoxClicked (RewardType rewardType)
    {
        // Gift amounts are written before GiveReward and ShowReward read them back from the shared
        // dictionary.
        m_RewardSetter.SetFreeRewards(_rewardDict);
        GiveReward (AdPlacement.Fairy, rewardType);
        ShowReward (rewardType);
    }

    private void AdFinished (AdPlacement placement, RewardType rewardType)
    {
        // Video amounts overwrite all five entries; for example, Coins becomes 20 and GoldBars 15
        // before the grant is applied.
        m_RewardSetter.SetVideoRewards(_rewardDict);
        SetTimeStampForPotion (rewardType);
        GiveReward (placement, rewardType);
        ShowReward (rewardType);
        SendAnalyticsEvent (placement, rewardType);
    }

    private void GiveReward(AdPlacement placement, RewardType rewardType)
    {
        switch (rewardType) {
        case RewardType.Bucks:
            cData.AddDollars(_rewardDict[rewardType]);
            if (placement == AdPlacement.GetMoreHUD) {
                // GameObject.Find looks the dialog up by name on each grant and only finds it
                // while it is active.
                cuUpcomingPrize upcomingPrize = GameObject.Find("change_prize_dlg_group").GetComponent<cuUpcomingPrize>();
                upcomingPrize.usersBucks.text = cMasterPrefs.Instance.Dollars.ToString();
            }
            break;
        case RewardType.Coins:
            cData.AddCoins(_rewardDict[rewardType]);
            break;
        case RewardType.GoldBars:
            cData.AddGoldbars(_rewardDict[rewardType]);
            // The video button state is refreshed only while the slot machine UI is the active
            // one.
            if (cUI.activeId == cUI.UI.slotMachine) {
                cSlot.UpdateVideoButtonState();
            }
            if (placement == AdPlacement.GetMoreHUD) {
                cuUpcomingPrize upcomingPrize = GameObject.Find("change_prize_dlg_group").GetComponent<cuUpcomingPrize>();
                upcomingPrize.usersGoldBars.text = cMasterPrefs.Instance.GoldBars.ToString();
            }
            break;
        case RewardType.SpinTokens:
            cData.AddSpinTokens(_rewardDict[rewardType]);
            if (cUI.activeId == cUI.UI.grandWheel) {
                cWheel.UpdateNewsFeed();
            }
            break;
        case RewardType.Potions:
            cData.AddPotions(_rewardDict[rewardType]);
            // An open instant-karma dialog takes precedence; otherwise the HUD potion count is
            // refreshed only for Fairy rewards.
            if (cHudDialogs.currentDialogId == mHudDialogs.DialogId.intantKarmaDialog) {
                cHudDialogs.UpdateInstantKarmaDialogCurrency();
            } else if (placement == AdPlacement.Fairy) {
                cHud.UpdatePotionCount();
            }
            break;
        }
    }

    private void ShowReward(RewardType rewardType)
    {
        cLabNotification.showOfferNotification(_rewardDict[rewardType], rewardType);
    }

    private void SendAnalyticsEvent (AdPlacement placement, RewardType rewardType)
    {
        cAnalyticsInterface.AdImpression (placement, rewardType);
    }

    /// <summary>
    /// Sets the time stamp of the videos from which the player has earned potions.
    /// </summary>
    private void SetTimeStampForPotion (RewardType rewardType)
    {
        if (rewardType == RewardType.Potions) {
            // Stores the current local time, converted to Unix time, in preferences.
            cMasterPrefs.Instance.VideoForPotionTimeStamp = cUtils.ConvertFromTimeToUnix (System.DateTime.Now);
        }
    }

    #endregion
}
