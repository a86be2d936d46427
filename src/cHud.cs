/*
 * Drives the table scene's HUD widgets from the saved prefs and economy data, reaching them
 * through the pHudReferences found by object name. OnOpen refreshes every display at once. Each
 * Update method redraws one display after its value changes, and LevelUp also opens the level-up
 * dialog through cHudDialogs so that its id is recorded.
 */
using UnityEngine;

/// <summary>
/// The HUD of the table scene: coin, XP, karma, potion and limiter displays, and its small
/// effects. Each effect replays the object that it names, whose tween restarts on enable.
/// </summary>
public static class cHud
{
	static pHudReferences hudRefs;
	static pInactiveReferences prefabRefs;

	public static pHudReferences refs
	{
		get
		{
			// Unity's == treats a destroyed component as null, so after the scene unloads, the
			// next access finds the new HudReferences object; the object must exist, or
			// GetComponent is called on null and throws.
			if (hudRefs == null)
			{
				hudRefs = GameObject.Find("HudReferences").GetComponent<pHudReferences>();
			}
			return hudRefs;
		}
	}

	public static pInactiveReferences inactiveReferences
	{
		get
		{
			if (prefabRefs == null)
			{
				// The InactiveReferences object is found and cached the same way.
				prefabRefs = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();
			}
			return prefabRefs;
		}
	}

	public static void OnOpen()
	{
		SetCoinText(cMasterPrefs.Instance.Coins.ToString());
		UpdateXP();
		UpdateKarmaFill(false);
		UpdatePotionCount();
		UpdateCoinScore();
		UpdatePrizeDropperBar();
		UpdateLimiterIcons(gSimulation.limiterCount);
		ShowNextPrizeOnFillBar2D();
		UpdateQuestBtnCounter();
	}

	public static void SetCoinText(string coins)
	{
		refs.lblCoins.text = coins;
	}

	public static void SetCounterText(int seconds)
	{
		refs.lblCounter.text = seconds.ToString();
	}

	public static void UpdateXP()
	{
		refs.lblLevel.text = cMasterPrefs.Instance.Level.ToString();
		refs.xpBar.fillAmount = cData.GetXPFill();
	}

	public static void LevelUp(string level)
	{
		refs.lblLevel.text = level;
		refs.lblLevelUp.text = level;
		cHudDialogs.ShowDialog(mHudDialogs.DialogId.levelUp, refs.levelUpDialog);
	}

	public static void UpdateKarmaFill(bool animate)
	{
		// The fill is the table's stored karma over the economy's maximum, e.g. 30 of 120 gives
		// 0.25; the karma icon is shown whatever the amount.
		refs.karmaFill.fillAmount = cTableCurrentKarmas.GetKarmaFillForCurrentTable() / gEconomy.generalSettings.maxKarma;
		NGUITools.SetActive(refs.karmaIcon.gameObject, true);
	}

	public static void ResetKarma()
	{
		// This clears the stored karma as well as the bar, and hides the icon that UpdateKarmaFill
		// shows.
		cTableCurrentKarmas.SetKarmaFillForCurrentTable(0f);
		refs.karmaFill.fillAmount = 0f;
		NGUITools.SetActive(refs.karmaIcon.gameObject, false);
	}

	public static void UpdatePotionCount()
	{
		refs.lblPotions.text = cMasterPrefs.Instance.InstantKarmaCount.ToString();
	}

	public static void UpdateCoinScore()
	{
		refs.lblCoinScore.text = cMasterPrefs.Instance.CoinScore.ToString();
	}

	public static void UpdatePrizeDropperBar()
	{
		refs.prizeDropperBar.fillAmount = cData.GetPrizeDropperFill();
	}

	public static void UpdateLimiterIcons(int count)
	{
		// Turns on the first count icons and turns off the rest: a count of 2 with five icons
		// shows icons 0 and 1; counts above the length show all of them, and zero or less shows
		// none.
		for (int i = 0; i < refs.limiterIcons.Length; i++)
		{
			NGUITools.SetActive(refs.limiterIcons[i], i < count);
		}
	}

	public static void ShowNextPrizeOnFillBar2D()
	{
		mNextPrize next = cNextBarPrize.GetNextPrize();
		// The sprite name depends on the current table as well as the next prize's id and colour.
		refs.nextPrizeSprite.spriteName = cQuestCard.GetPrizeSpriteName(cMasterPrefs.Instance.TableId, next.prizeId, next.prizeColor);
	}

	public static void UpdateQuestBtnCounter()
	{
		// Counts the unlocked cells of the card in progress on the current table.
		int card = cQuestData.GetCurrentCardInProgressId(cMasterPrefs.Instance.TableId);
		refs.lblQuestCounter.text = cQuestData.GetUnlockedCellsCount(card).ToString();
	}

	public static void DisableTapHere()
	{
		NGUITools.SetActive(refs.tapHere, false);
	}

	public static void ShowKarmTurorialArrow()
	{
		NGUITools.SetActive(refs.karmaTutorialArrow, true);
	}

	public static void BuzzCoinShop() { Replay(refs.coinShopBuzz); }
	public static void BuzzLimiter() { Replay(refs.limiterBuzz); }
	public static void GlowCoinCounter() { Replay(refs.coinCounterGlow); }
	public static void GlowKarmaBar() { Replay(refs.karmaBarGlow); }
	public static void ShowGlowOnPrizeChange() { Replay(refs.prizeChangeGlow); }
	public static void PlayRegenAnimation() { Replay(refs.regenAnim); }
	public static void PlayRegenAnimationMax() { Replay(refs.regenAnimMax); }

	static void Replay(GameObject effect)
	{
		// Switching the effect off first matters when it is already active, since setting an
		// active object active again would not enable it anew.
		NGUITools.SetActive(effect, false);
		NGUITools.SetActive(effect, true);
	}
}
