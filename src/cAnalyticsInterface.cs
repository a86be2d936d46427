/*
 * Turns game actions into analytics events for two back ends: GameAnalytics design and business
 * events through cAnalytics, and custom events with parameter dictionaries through
 * cUnityAnalytics.Instance. Many methods read current state themselves (level, coins, gold bars,
 * UI sender) from cMasterPrefs, gSimulation and cUI, so what is logged is whatever that state
 * holds at call time. Two sets of counters are filled outside these methods: coinsBanked and
 * coinsGuttered feed PlayAreaEnd, and gSimulation.coinsDroppedPerSession feeds
 * CoinsDroppedInSessionEnd. Each method zeroes its counters after reading them, so one call closes
 * one measuring period.
 */
using GameAnalyticsSDK;
using System.Collections.Generic;
using UnityEngine;

public static class cAnalyticsInterface {
	// Business Events
	const string Bank_Open = "BankOpen";
	const string Bank_IAP_Try = "BankIAPTry";
	const string Bank_IAP_Success = "BankIAPSuccess";

	// Design Events
	const string Soft_Currency_Earned = "Currency:Earned";
	const string Soft_Currency_Consumed = "Currency:Consumed";

	const string ADS_NETWORK = "Ad Impression";
	const string ADS_NETWORK_HEALTH = "Ad Network Health";

	/// <summary>
	/// Read and zeroed only by PlayAreaEnd; nothing in this class adds to them.
	/// </summary>
	public static float coinsGuttered;
	public static float coinsBanked = 0;

	public static void BankOpen() {
		// The id becomes "Bank_Open:" plus the name of the UI held in cUI.sender when this is
		// called.
		cAnalytics.LogGADesignEvent("Bank_Open", cUI.sender.ToString());
	}

	public static void BankIAPTry(string producId) {
		// The id is "IAP_Item:<productId>", with no numeric value.
		cAnalytics.LogGADesignEvent("IAP_Item", producId);
	}

	public static void UserPaid() {
		// This uses the (string, string, int) overload, so the id is "User:Paid:Level" and the
		// current level is sent as the value.
		cAnalytics.LogGADesignEvent("User:Paid", "Level", cMasterPrefs.Instance.Level);


	}

	public static void BankIAPSuccess(string producId,float price, int quantity, string receipt, string signature) {
		// The price is sent in cents, rounded to the nearest cent: 0.99 becomes 99. The currency is
		// always reported as USD.
		cAnalytics.LogGABusinessEvent(Bank_IAP_Success, producId /*Item Type*/, Mathf.RoundToInt(price * 100f)/*PriceInCents*/, "USD"/*Currency*/, receipt, signature);
		// The sender part is read from cUI.redirectOnCloseUI, not cUI.sender as in BankOpen.
		cAnalytics.LogGADesignEvent("BankIAPSuccess:Sender", cUI.redirectOnCloseUI.ToString());

	}

	public static void BankIAPCancel(string producId) {
		cAnalytics.LogGADesignEvent("Bank:IAP:Cancel", producId);
	}

	public static void BankIAPFailed(string producId) {
		cAnalytics.LogGADesignEvent("Bank:IAP:Failed", producId);
	}

	public static void BankFree() {
		cAnalytics.LogGADesignEvent("Bank:Free", cUI.redirectOnCloseUI.ToString());
	}

	public static void BankFreeHud() {
		// This sends the same id and sender as BankFree, so the two calls give identical events.
		cAnalytics.LogGADesignEvent("Bank:Free", cUI.redirectOnCloseUI.ToString());
	}

	public static void BankFreeEarned(string option, string CurrencyType, int count) {
		// The id is "Bank:Free:Earned:<option>", with count as the value.
		cAnalytics.LogGADesignEvent("Bank:Free:Earned", option, count);
	}

	public static void PlayAreaStart() {
		cAnalytics.LogGADesignEvent("PlayArea:Start", "Level", cMasterPrefs.Instance.Level);
	}

	public static void PlayAreaEnd() {
		// The rate is the banked share of all counted coins, as a percentage. For example, 30
		// banked and 10 guttered gives 30 / 40 * 100 = 75. With nothing banked it stays 0, which
		// also avoids dividing by zero when both counters are 0.
		float rate = 0;
		if(coinsBanked > 0) {
			rate = coinsBanked / (coinsBanked + coinsGuttered) * 100;
		}
		// Both counters are reset before logging so the next play period starts from zero.
		coinsBanked = 0;
		coinsGuttered = 0;
		// The (int) cast truncates: 2 banked and 1 guttered gives 66.67, which is logged as 66.
		cAnalytics.LogGADesignEvent("PlayArea:End", cMasterPrefs.Instance.Level.ToString(), "Bank_Rate", (int)rate);
	}

	public static void PlayAreaPU(string karmaType, string karmaLevel) {
		cAnalytics.LogGADesignEvent("PlayArea:PU", karmaType, karmaLevel);
	}
    
	public static void PlayAreaCoinTry() {
		// Both the coin and karma try events send the player's current Coins balance as the value.
		cAnalytics.LogGADesignEvent("PlayArea:Coin:Try", cMasterPrefs.Instance.Coins);
	}

	public static void PlayAreaKarmaTry() {
		cAnalytics.LogGADesignEvent("PlayArea:Karma:Try", cMasterPrefs.Instance.Coins);
	}

	public static void PlayAreaKarmaSelected(string karmaType) {
		cAnalytics.LogGADesignEvent("PlayArea:Karma", karmaType);
	}

	public static void PlayAreaMenu() {
		cAnalytics.LogGADesignEvent("PlayArea:Menu", cMasterPrefs.Instance.Coins);
	}

	public static void PlayAreaLevelUp() {
		// The level is part of the id. At level 7 this sends "PlayArea:LevelUp:7_GB" with the
		// gold-bar balance, then "PlayArea:LevelUp:7_Bucks" with the Dollars balance.
		cAnalytics.LogGADesignEvent("PlayArea:LevelUp:" + cMasterPrefs.Instance.Level + "_GB", cMasterPrefs.Instance.GoldBars);
		cAnalytics.LogGADesignEvent("PlayArea:LevelUp:" + cMasterPrefs.Instance.Level + "_Bucks", cMasterPrefs.Instance.Dollars);
	}

	public static void PlayAreaPrize(int prizeId, int prizeColor) {
		// Prize id 4 with color 2 gives the id "PlayArea:Prize:4_2".
		cAnalytics.LogGADesignEvent("PlayArea:Prize", prizeId.ToString() + "_" + prizeColor);
	}

	public static void MenuSelected(string button) {
		cAnalytics.LogGADesignEvent("Menu:Selected", button);
	}

	public static void QuestCardCompleted() {
		// The current tier goes into the id, and the level is the value.
		cAnalytics.LogGADesignEvent("Quest:Card:Completed", gSimulation.currentTier.ToString(), cMasterPrefs.Instance.Level);
	}

	public static void QuestCellunlocked(int cellId) {
		cAnalytics.LogGADesignEvent("Quest:Cell:unlocked", cellId.ToString(), cMasterPrefs.Instance.Level);
	}

	public static void QuestCellPurchaseTry(int cellId) {
		cAnalytics.LogGADesignEvent("Quest:Cell:Purchase:Try", cellId.ToString(), cMasterPrefs.Instance.Level);
	}

	public static void PUUpgrade(string chipId, int chipLevel) {
		cAnalytics.LogGADesignEvent("PU:Upgrade", chipId, cMasterPrefs.Instance.Level);
	}

	public static void BucksConsTry(string chipId, int price) {
		cAnalytics.LogGADesignEvent("BucksCons:Try", chipId, price);
	}

	public static void BucksConsSuccess(string chipId, int price) {
		cAnalytics.LogGADesignEvent("BucksCons:Success", chipId, price);
	}

	public static void BucksConsSpeedTry(string chipId, int price) {
		cAnalytics.LogGADesignEvent("BucksCons:Speed:Try", chipId, price);
	}

	public static void BucksConsSpeedSuccess(string chipId, int price) {
		cAnalytics.LogGADesignEvent("BucksCons:Speed:Success", chipId, price);
	}

	public static void PrizeSold(int prizeId) {
		cAnalytics.LogGADesignEvent("Prize:Sold", prizeId.ToString(), cMasterPrefs.Instance.Level);
	}

	public static void SoftCurrency(SoftCurrencyType currenctyType, int deltaAmount) {
		// A delta of exactly 0 counts as Consumed. The sign only picks the action, and the
		// absolute amount is sent, so -15 gives "Currency:Consumed:<type>" with value 15.
		string action = deltaAmount > 0 ? Soft_Currency_Earned : Soft_Currency_Consumed;
		deltaAmount = Mathf.Abs(deltaAmount);
		cAnalytics.LogGADesignEvent(action + ":" + currenctyType.ToString(), deltaAmount);
	}

	public static void PlayAreaNextPrizeOpen() {
		cAnalytics.LogGADesignEvent("PlayArea:NextPrize:Open");
	}

	public static void PlayAreaNextPrizeBuy(int amount) {
		cAnalytics.LogGADesignEvent("PlayArea:NextPrize:Buy", amount);
	}

	public static void AdImpression(AdPlacement placement, RewardType rewardType) {
		// This goes out under the same "Ad Impression" name as SendAdsImpressionsAnalytics, but
		// with Reward Type and Location keys instead of Impression.
		Dictionary<string, object> evtParams = new Dictionary<string, object>();
		evtParams.Add("Reward Type", rewardType.ToString());
		evtParams.Add("Location", placement.ToString());
		cUnityAnalytics.Instance.SendCustomEvent(ADS_NETWORK, evtParams);
	}
	
	public static void SendAdsBootupAnalytics(string status)
	{
		Dictionary<string, object> evtParams = new Dictionary<string, object>();
		evtParams["Bootup"] = status;
		cUnityAnalytics.Instance.SendCustomEvent(ADS_NETWORK_HEALTH, evtParams);

	}
	
	public static void SendAdsImpressionsAnalytics(string status)
	{
		Dictionary<string, object> evtParams = new Dictionary<string, object>();
		evtParams["Impression"] = status;
		cUnityAnalytics.Instance.SendCustomEvent(ADS_NETWORK, evtParams);
	}

	public static void RateUs(string buttonName){

		Dictionary<string, object> evtParams = new Dictionary<string, object>();
		evtParams.Add("Status", buttonName);
		
		cUnityAnalytics.Instance.SendCustomEvent("ReviewRequest", evtParams);
		
	}
	
	public static void TrackPlatform()
	{
		Dictionary<string, object> evtParams = new Dictionary<string, object>();
		evtParams.Add("platform", gSimulation.platform.ToString());
		
		cUnityAnalytics.Instance.SendCustomEvent("Platform", evtParams);
	}
	
	public static void FacebookConnected()
	{
		cUnityAnalytics.Instance.SendCustomEvent("FacebookConnected", null);
	}
	
	public static void HasFacebookFriends(string friendsNumber)
	{
		// The event name is built from the argument, so "12" gives "12_Friends". Each distinct
		// count is a separate event name with no parameters.
		cUnityAnalytics.Instance.SendCustomEvent(friendsNumber + "_Friends", null);
	}
	
	public static void ScoresClicked()
	{
		cUnityAnalytics.Instance.SendCustomEvent("ScoresClicked", null);
	}

	public static void UIOpen(string evtName, Dictionary<string, object> evtParams = null)
	{
		// The caller's name and parameters are passed through unchanged; evtParams may be null,
		// like the parameterless events here.
		cUnityAnalytics.Instance.SendCustomEvent(evtName, evtParams);
	}

	public static void AppRated()
	{
		cUnityAnalytics.Instance.SendCustomEvent("App Rated", null);
	}
	
	public static void AppNotRated()
	{
		cUnityAnalytics.Instance.SendCustomEvent("App Not Rated", null);
	}

	public static void InviteCount(int count)
	{
		Dictionary<string, object> evtParams = new Dictionary<string, object>();
		evtParams.Add("Count", count.ToString());
		cUnityAnalytics.Instance.SendCustomEvent("Invite Count", evtParams);
	}

	public static void UpgradCompleted(UpgradeType ChipType, int id)
	{
		// Any type other than Chip or Karma is reported as "Special Upgraded".
		string eventName = "Special Upgraded";
		if(ChipType == UpgradeType.Chip)
			eventName = "Chip Upgraded";
		else if(ChipType == UpgradeType.Karma)
			eventName = "Power Upgraded";

		Dictionary<string, object> evtParams = new Dictionary<string, object>();
		evtParams.Add("Chip_ID", id.ToString());
		cUnityAnalytics.Instance.SendCustomEvent(eventName, evtParams);
	}

	public static void GameOpen(int level, string questLevel, string deviceLanguage)
	{
		Dictionary<string, object> evtParams = new Dictionary<string, object>();

		evtParams.Add("Game_Level", level.ToString());
		evtParams.Add("quest_Level", questLevel);
		evtParams.Add("Device_Language", deviceLanguage); 

		cUnityAnalytics.Instance.SendCustomEvent("Game Open", evtParams);
	}

	public static void PowerUpUsed(int id)
	{
		Dictionary<string, object> evtParams = new Dictionary<string, object>();
		evtParams.Add("Powerup_ID", id.ToString());
		cUnityAnalytics.Instance.SendCustomEvent("Power Up Used", evtParams);
	}
	
	public static void KarmaUsed(int id)
	{
		Dictionary<string, object> evtParams = new Dictionary<string, object>();
		// This uses the same "Powerup_ID" key as PowerUpUsed; only the event name tells the two
		// apart.
		evtParams.Add("Powerup_ID", id.ToString());
		cUnityAnalytics.Instance.SendCustomEvent("Karma Used", evtParams);
	}
	
	public static void StarterBundlePurchased()
	{
		cUnityAnalytics.Instance.SendCustomEvent("Starter Bundle Purchased", null);
	}

	public static void EventBundlePurchased(string eventName)
	{
		Dictionary<string, object> evtParams = new Dictionary<string, object>();
		evtParams.Add("Event_Name", eventName);
		cUnityAnalytics.Instance.SendCustomEvent("Event Bundle Purchased", evtParams);
	}
	
	public static void GoogleConnected()
	{
		cUnityAnalytics.Instance.SendCustomEvent("Google Connected", null);
	}
	
	public static void GameCircleConnected()
	{
		cUnityAnalytics.Instance.SendCustomEvent("Game Circle Connected", null);
	}
	
	public static void GameCenterConnected()
	{
		cUnityAnalytics.Instance.SendCustomEvent("Game Center Connected", null);
	}
	
	public static void DeviceNotificationOpen()
	{
		cUnityAnalytics.Instance.SendCustomEvent("Device Notification Open", null);
	}
	
	public static void FeedbackClicked()
	{
		cUnityAnalytics.Instance.SendCustomEvent("Feedback Clicked", null);
	}
	//################Custom Events#################
	//3 - 100 + - Number of coins dropped per session
	public static void CoinsDroppedInSessionEnd()
	{
		// The count is bucketed into event names that give each range's upper end: 0 or less gives
		// "0 Coins Dropped", 7 gives "10 Coins Dropped", and 100 or more keeps "100 + Dropped".
		// The exact count is also sent as Coins_Count.
		int droppedCoins = gSimulation.coinsDroppedPerSession;
		string evt = "100 + Dropped";
		if(droppedCoins <= 0)
			evt = "0 Coins Dropped";
		else if(droppedCoins < 5)
			evt = "5 Coins Dropped";
		else if(droppedCoins < 10)
			evt = "10 Coins Dropped";
		else if(droppedCoins < 25)
			evt = "25 Coins Dropped";
		else if(droppedCoins < 50)
			evt = "50 Coins Dropped";
		else if(droppedCoins < 100)
			evt = "100 Coins Dropped";

		Dictionary<string, object> evtParams = new Dictionary<string, object>();
		evtParams.Add("Coins_Count", droppedCoins.ToString());
		cUnityAnalytics.Instance.SendCustomEvent(evt, evtParams);
		
		// The counter is zeroed after sending, so the next session counts from zero.
		gSimulation.coinsDroppedPerSession = 0;
	}
}
