/*
 * Applies gameplay events to the player's economy: regen timer ticks, coin drops from taps, and
 * the collection of each coin type, prize and gutter coin. Each handler updates stored values
 * through cData or cMasterPrefs, refreshes the HUD, often shows a blast-out popup at the given
 * horizontal ratio, and plays a sound. Static flags carry state between calls: regenCollected
 * limits regen to one coin per countdown, addKarma alternates gutter karma, and doRecordCoins with
 * coinCountForPrizeDrop counts gutter coins until CollectPrize resets them. When cStats automation
 * is on, handlers also record counts, and CollectBonusCoin skips its popup and sound.
 */
using DebugUtility;
using UnityEngine;

public static class cBanker 
{
	/// <summary>
	/// Stays true while the timer sits at zero after a coin was granted, and is cleared by the
	/// first tick with a nonzero timer.
	/// </summary>
	public static bool regenCollected;
	public static int coinCountForPrizeDrop;
	public static bool doRecordCoins = false;

	private static bool addKarma = true;
	public static void TickRegenCounter() 
	{
		var showTime = 0;
		// Read before the decrement, so the next check can tell whether this tick changed the
		// timer.
		var oldTime = gSimulation.regenTimer;
		var newTime = cData.DecRegenTimer();

		// If the timer did not move, there is no HUD update and no regen check.
		if(newTime == oldTime) return;
		
		// The counter never displays 0; a timer of 0 is shown as 1.
		showTime = (newTime == 0) ? 1 : newTime;

		if (IsUserOnMainScene()) {
			cHud.SetCounterText(showTime);
		}
		
		if(newTime == 0) {
			if(!regenCollected) {
				var regenMax = cData.GetRegenMax();
				// At or above the cap, for example 30 coins with a max of 30, no coin is granted
				// and regenCollected stays false, so a later tick at zero checks again.
				if(cMasterPrefs.Instance.Coins >= regenMax) {
					if (IsUserOnMainScene()){
						cHud.PlayRegenAnimationMax();
					}
					return;
				}
				
				var totalCoins = cData.AddCoins(1);
				
				if (IsUserOnMainScene()) {
					cHud.SetCoinText(totalCoins.ToString());
					cHud.PlayRegenAnimation();
				}
				
				regenCollected = true;
			}
		} else {
			regenCollected = false;
		}
	}

	static bool IsUserOnMainScene()
	{
		return cUI.activeId == cUI.UI.mainMenu;
	}

	public static void DoTapCoinDropCalculations()
	{
		cData.DecLimiter();
		cHud.UpdateLimiterIcons(gSimulation.limiterCount);
		int coinsLeft = cData.SubCoins(1);
		cHud.SetCoinText(coinsLeft.ToString());

		int coins = cData.GetTableCoinsCount();
		// The warning fires at 90% of the trigger. For example, a zombieTrigger of 200 warns once
		// the table holds more than 180 coins, unless a zombie event is already busy.
		if (!ZombieHelper.busy && coins > (gSimulation.zombieTrigger - (gSimulation.zombieTrigger * 0.1)))
		{
			cSpawner.ShowZombieWarning();
		}
	}

	public static void TickLimiter() {
		if(cData.UpdateLimiter()) {
			cHud.UpdateLimiterIcons(gSimulation.limiterCount);
		}
	}	
	
	public static void CollectCoin(float xRatio) {
		// When a blast-out is active, the coin is not added to the bank and only XP is muted.
		bool blastOutActive = cBlastOuts.CoinUp(xRatio);

		//mute xp if blast out is active
		if(blastOutActive){
			MuteXP();
		}else{
			if(cStats.isAutomationOn) {
				cStats.stats.coinsBanked++;
			}
			
			var totalCoins = cData.AddCoins(1);
			cHud.SetCoinText(totalCoins.ToString());
			cData.AddCoinScore(1);
			cData.AddPrizeDropperCoins();
			cHud.UpdateCoinScore();
			cHud.UpdatePrizeDropperBar();
			
			if(cData.AddBasicCoinCollectXP()) {
				cHud.LevelUp(cMasterPrefs.Instance.Level.ToString());
			}			
			
			cHud.UpdateXP();
			cHud.GlowCoinCounter();
			cAnalyticsInterface.coinsBanked += 1;
		}
	}

	public static void CollectSpinToken(float xRatio) {
		cData.AddSpinTokens(1);
		cBlastOuts.SpinTokenUp(xRatio, "1");
		cAudio.PlaySound(cAudio.Sound.spinTokenCollect);
	}	

	public static void CollectBonusCoin(float xRatio) {
		AddSpecialXP();
		var goldBarChance = cData.GetGoldBarCoinPercentage();
		var chance = Random.value;
		var bars = 0;
		
		// Random.value lies in [0, 1], so a goldBarChance of 0.25 yields 2 bars about a quarter of
		// the time and 1 bar otherwise.
		if(chance < goldBarChance) {
			bars = 2;
		} else {
			bars = 1;
		}
		
		cMasterPrefs.Instance.GoldBars += bars;
		
		// Under automation the bars are still added, but only the stat is recorded, with no popup
		// or sound.
		if(cStats.isAutomationOn) {
			cStats.stats.bonusCoinsBanked++;
		} else {
			cBlastOuts.BonusCoinUp(xRatio, bars.ToString());
			cAudio.PlaySound(cAudio.Sound.bonusCoins);
		}
	}
	
	public static void CollectPremiumCoin(float xRatio) {
		AddSpecialXP();
		var dollars = cData.GetDollarsForPremiumCoin();
		cData.AddDollars(dollars);
		cBlastOuts.PremiumCoinUp(xRatio, dollars.ToString());
		cAudio.PlaySound(cAudio.Sound.dollarCoin);
		
		if(cStats.isAutomationOn) {
			cStats.stats.partyBucks += dollars;
		}
	}	
	
	public static void CollectXPCoin(float xRatio) {
		var xp = cData.GetXPForXPCoin();
		if(cData.AddXPCoinCollectXP(xp)) {
			cHud.LevelUp(cMasterPrefs.Instance.Level.ToString());
		}
		cHud.UpdateXP();
		cBlastOuts.XPCoinUp(xRatio, xp.ToString());
		cHud.UpdateXP();
		
		cAudio.PlaySound(cAudio.Sound.xpCoin);
	}	
	
	public static void CollectKarmaCoin(float xRatio) {
		AddSpecialXP();

		DebugUtility.Debug.Log("collect Karma count");
		// At max karma the coin only plays the plain collect sound; the special XP above has
		// already been granted, but no karma or popup follows.
		if (cTableCurrentKarmas.GetKarmaFillForCurrentTable() >= gEconomy.generalSettings.maxKarma){
			cAudio.PlaySound(cAudio.Sound.coinCollect);
			return; 
		}
		
		var karma = cData.GetKarmaForKarmaCoin();
		
		cBlastOuts.KarmaCoinUp(xRatio, karma.ToString());

		ExecAddKarma (karma, xRatio);
	}

	public static void ExecAddKarma (float karma,float xRatio)
	{
			cData.AddKarma (karma);
			cHud.UpdateKarmaFill (true);
			cHud.GlowKarmaBar ();
	}
	
	public static void CollectPrizeCoin(float xRatio) {
		AddSpecialXP();
		var prizeIds = cData.GetPrizeIdsForPrizeCoin();
		cSpawner.MultiPrizeSpawn(prizeIds);
		cBlastOuts.PrizeCoinUp(xRatio, prizeIds.Count.ToString());
	}
	
	public static void CollectCoin25(float xRatio) {
		cData.AddCoins(25);
		cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
		cBlastOuts.Coin25Up(xRatio);
	}
	
	public static void CollectPotion(float xRatio) {
		cData.AddPotions(1);
		DebugUtility.Debug.Log("awarded potion Potion ....." + cMasterPrefs.Instance.InstantKarmaCount);
		cHud.UpdatePotionCount();
		cBlastOuts.PotionUp(xRatio, "1");
	}	
	
	public static void CollectJokerCoin(float xRatio) {
		AddSpecialXP();
		var coindIds = cData.GetCoinIdsForJokerCoin();
		cSpawner.MultiSpecialSpawn(coindIds);
		cBlastOuts.JokerCoinUp(xRatio, coindIds.Count.ToString());
		cAudio.PlaySound(cAudio.Sound.jokerCoin);
	}	
	
	public static void CollectBlitzCoin(float xRatio) {
		AddSpecialXP();
		var coins = cData.GetCoinsForBlitzCoin();
		cSpawner.MultiBlitzSpawn(coins);
		cBlastOuts.BlitzCoinUp(xRatio, coins.ToString());
		cAudio.PlaySound(cAudio.Sound.blitzCoin);
	}	
	
	public static void CollectPortalCoin(float xRatio) {
		AddSpecialXP();
		var seconds = cData.GetTimeForPortalCoin();
		cTable.ActivatePortal(seconds);
		cBlastOuts.PortalCoinUp(xRatio, seconds.ToString());
		cAudio.PlaySound(cAudio.Sound.portalCoin);
	}
	
	public static void CollectCometCoin(float xRatio) {
		AddSpecialXP();
		var level = cUpgradesData.GetUpgradeLevel(UpgradeType.Chip,6);
		cTable.SpawnComet(level);
		cBlastOuts.CometCoinUp(xRatio, level.ToString());
		cAudio.PlaySound(cAudio.Sound.cometHorn);
		
		Singleton<cRateUs>.Instance.CheckStatus();
	}

	/// <summary>
	/// Returns nothing, but shows the level-up popup with the new level when cData reports a level
	/// gain, and refreshes the XP bar in every case.
	/// </summary>
	public static void AddSpecialXP() {
		if(cData.AddSpecialCollectionXP()) {
			cHud.LevelUp(cMasterPrefs.Instance.Level.ToString());
		}
	
		cHud.UpdateXP();
	}

	public static void CollectSideKarma()
	{

		if(cStats.isAutomationOn) {
			cStats.stats.coinsGuttered++;
		}
		cAnalyticsInterface.coinsGuttered += 1;
		// At the cap this returns after the stats are counted but before the prize-drop counter,
		// so gutter coins at max karma are not added to coinCountForPrizeDrop.
		if (cTableCurrentKarmas.GetKarmaFillForCurrentTable () >= gEconomy.generalSettings.maxKarma) {
			return;	
		}
		// Karma below 5 is raised to 5 before the increment below.
		if (cTableCurrentKarmas.GetKarmaFillForCurrentTable () < 5) {
			cTableCurrentKarmas.SetKarmaFillForCurrentTable (5);	
		}

		// karma reward to oceanTable
		// add karma overcounts the karma achieved 
		// so we added this condition to manage karma value 
		if(addKarma)
		{
		    // The first call adds 1 and clears the flag, and the next call only sets it again, so
		    // four gutter coins below the cap give 2 karma; the flag is shared across tables.
		    cData.AddKarma(1f);
			addKarma = false;
		}else
		{
			addKarma = true;
		}


		cHud.UpdateKarmaFill(true);
		// Counting happens only while doRecordCoins is set, and CollectPrize clears both values.
		if(doRecordCoins){
			coinCountForPrizeDrop++;
		}
	}

	public static void CollectPrize(int prizeId, int color, float xRatio)
	{
		// Clearing these before recording the prize makes the next prize drop's gutter count start
		// from zero.
		coinCountForPrizeDrop = 0;
		doRecordCoins = false;
		
		var tableId = cMasterPrefs.Instance.TableId;
		cPrizeData.AddPrize(tableId, prizeId, color);
		cBlastOuts.PrizeWonUp(xRatio, "1");
		Singleton<cRateUs>.Instance.CheckStatus();
	}	

	public static void MuteXP() {
		// Only records the current time; gSimulation code reading xpMuteStamp decides what muting
		// means.
		gSimulation.xpMuteStamp = Time.time;
	}
}
