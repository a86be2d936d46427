using UnityEngine;

/// <summary>
/// The widgets of the lab notification panel, read by cLabNotification.
/// </summary>
public class pLabNotifications : MonoBehaviour
{
	public TweenPosition tween, tweenOfferNotification;
	public GameObject offer_slide, coinsOffer, bucksOffer, tokensOffer, potionsOffer, goldBarsOffer;
	public UILabel coinsCount, bucksCount, tokenCount, goldBarsCount, potionsCount;
	public GameObject bgStarted, bgCompleted, tutorialInfoGroup, upgradeStartedImage;
	public UILabel level, title, tutorialUpgradeTimer;
	public GameObject[] iconCoins, iconKarma, iconSpeical;
}
