/*
 * Drives the dialog for the next fill-bar prize. It shows the player's gold bars and bucks, the
 * upcoming prize sprite, and two ways to change that prize. A random prize costs 3 bucks, while
 * switching to the needed prize costs gold bars and is offered only when cPool reports one
 * available. Show builds the starting state. UpdateTopUIWidgets and its callback PrizeChangeAnimCB
 * refresh the top part and choose the quest or regular layout. AnimateBox and HideBox play the box
 * opening and then restore the bottom prize view. questBox holds the box made by Show, and
 * CloseClicked destroys it.
 */
using UnityEngine;
using System.Collections;


public class cuUpcomingPrize : MonoBehaviour
{
	public UILabel usersGoldBars;
	public UILabel usersBucks;
	public GameObject topQuestPrizeWidParent;
	public GameObject topNonQuestPrizeWidParent;
	public GameObject topNonQuestPrizeBuyBtn;
	public UISprite topQuestPrizeSprite;
	public UISprite topNonQuestPrizeSprite;
	public UISprite needMoreDlgItemSprite;
	public UILabel needMoreDlgTitleLabel;
	public GameObject nextQuestPrizeBottom;
	public UILabel reqGoldBar;
	public GameObject buyBtnGoldBarE;
	public GameObject buyBtnGoldBarD;
	public GameObject prizeBox;
	public GameObject prize;
	public GameObject QuestIcon;
	public GameObject Arrow;
	public GameObject boxPrefab;
	public GameObject notEnoughDlg;
	public cHudNotEnoughCurrencyDialog notEnoughCurrencyDlg;
	public UILabel requiredLabel;
	public GameObject noMoreLeftLabelBottom;
	public GameObject giftBox;

	ShopCameraSnapTabs shopTabToOpen = ShopCameraSnapTabs.none;
	GameObject questBox;
	
	public void Show()
	{
		UpdateUI();
		NGUITools.SetActive(nextQuestPrizeBottom, false);
		// The prize starts offset at x -149; ShowPurchasedDisabledWidgets recenters it at x 0.
		prize.transform.localPosition = new Vector3(-149, 65, 0);
		bool anAvailablePrize = cPool.IsNeededPrizeAvailable();
		if(anAvailablePrize)
		{
			int price = GetPrice();
			// GetPrice returns 10 only when the card id is -2 (5 × -2 + 20). In that case the buy
			// widgets are hidden, as when no prize is available.
			if(price == 10)
			{
				ShowPurchasedDisabledWidgets();
			}
			else
			{
				ShowPurchasedEnabledWidgets(price);
			}
		}
		else
		{
			ShowPurchasedDisabledWidgets();
		}
		UpdateTopUIWidgets(false);
		cAnalyticsInterface.PlayAreaNextPrizeOpen();
	}
	#region Private Methods - Button event callbacks
	void ChangeBottomBuyBtnsToDisabled()
    {
        NGUITools.SetActive(buyBtnGoldBarE, false);
		NGUITools.SetActive(buyBtnGoldBarD, true);
    }
	
	/// <summary>
	/// With animation, cUpcomingPrizeAnim plays and both buy-button colliders are turned off until
	/// it calls PrizeChangeAnimCB by name on this object. Without animation, the sprite is set at
	/// once and the callback runs directly.
	/// </summary>
	public void UpdateTopUIWidgets(bool withAnimation)
	{
		usersGoldBars.text = cMasterPrefs.Instance.GoldBars.ToString();
		usersBucks.text = cMasterPrefs.Instance.Dollars.ToString();
		if(withAnimation)
		{
			topNonQuestPrizeSprite.gameObject.GetComponent<cUpcomingPrizeAnim>().PlayAnim(GetNextPrizeSprite(),gameObject,"PrizeChangeAnimCB");
			topNonQuestPrizeBuyBtn.GetComponent<Collider>().enabled = false;
			buyBtnGoldBarE.GetComponent<Collider>().enabled = false;
		}
		else
		{
			topNonQuestPrizeSprite.spriteName = GetNextPrizeSprite();
			topNonQuestPrizeSprite.MakePixelPerfect();
			topNonQuestPrizeBuyBtn.GetComponent<Collider>().enabled = true;
			PrizeChangeAnimCB();
		}
	}
	
	void PrizeChangeAnimCB()
	{
		mNextPrize prize = cNextBarPrize.GetNextPrize();
		// An important prize switches to the quest layout and sets the bottom gold-bar buy button
		// to its disabled version.
		bool isImportant = cPrizeData.IsImportantPrize(cMasterPrefs.Instance.TableId,prize.prizeId,prize.prizeColor);
		if(isImportant)
		{
			topQuestPrizeWidParent.SetActive(true);
			topNonQuestPrizeWidParent.SetActive(false);
			topQuestPrizeSprite.spriteName = GetNextPrizeSprite();
			topQuestPrizeSprite.gameObject.GetComponent<UISprite>().MakePixelPerfect();
			ChangeBottomBuyBtnsToDisabled();
		}
		else
		{
			topQuestPrizeWidParent.SetActive(false);
			topNonQuestPrizeWidParent.SetActive(true);
		}
		// This re-enables the colliders turned off in the animated path or by
		// ChangeGoldBarsClicked.
		topNonQuestPrizeBuyBtn.GetComponent<Collider>().enabled = true;
		buyBtnGoldBarE.GetComponent<Collider>().enabled = true;
		cHud.ShowNextPrizeOnFillBar2D();
	}
	
	void ShowPurchasedEnabledWidgets(int price)
	{
		reqGoldBar.text = price.ToString();
		NGUITools.SetActive(reqGoldBar.gameObject, true);
		NGUITools.SetActive(buyBtnGoldBarE, true);
		NGUITools.SetActive(buyBtnGoldBarD, false);
		noMoreLeftLabelBottom.SetActive(false);
		QuestIcon.SetActive(true);
		Arrow.SetActive(true);
		
		prize.SetActive(true);
		giftBox.SetActive(true);
		NGUITools.SetActive(prizeBox, true);
		// Each call makes a new box under prizeBox and keeps only the latest in questBox.
		questBox = Instantiate(boxPrefab) as GameObject;
		questBox.AddComponent<ePrizeAnimate>();
		questBox.transform.parent = prizeBox.transform;
		questBox.transform.localScale = new Vector3(1500,1500,1500);
		questBox.transform.localPosition = new Vector3(0,-57,-8);
		
	}
	
	void ShowPurchasedDisabledWidgets()
	{
		NGUITools.SetActive(buyBtnGoldBarE, false);
		NGUITools.SetActive(buyBtnGoldBarD, false);
		noMoreLeftLabelBottom.SetActive(true);
		QuestIcon.SetActive(false);
		// The quest icon and prize are recentered at x 0, keeping their y.
		QuestIcon.transform.localPosition = new Vector3(0,QuestIcon.transform.localPosition.y, 0);
		Arrow.SetActive(false);
		giftBox.SetActive(false);
		prize.SetActive(false);
		
		NGUITools.SetActive(reqGoldBar.gameObject, false);
		prize.transform.localPosition = new Vector3(0, prize.transform.localPosition.y, 0);
	}
	
	
	
	void UpdateUI()
	{
        mNextPrize nextPrize = cNextBarPrize.GetNextPrize();
        string questSpriteName = cQuestCard.GetPrizeSpriteName(cMasterPrefs.Instance.TableId, nextPrize.prizeId, nextPrize.prizeColor);
        nextQuestPrizeBottom.GetComponent<UISprite>().spriteName = questSpriteName;
        nextQuestPrizeBottom.GetComponent<UISprite>().MakePixelPerfect();
	}

    void BuyMoreClicked()
    {
        // shopTabToOpen is only ever none in this class.
        cShop.SetCameraSnap(shopTabToOpen);

        // These are set before SetUI so they are in place when the shop opens. BankOpen logs
        // cUI.sender, and BankIAPSuccess logs redirectOnCloseUI.
        cUI.redirectOnCloseUI = cUI.UI.mainMenu;
        cUI.sender = cUI.UI.outOfCoins;
        gSimulation.isMenuOpened = false;
        gSimulation.isMenuRedirected = false;
        cUI.SetUI(cUI.UI.shop);
        cAudio.PlaySound(cAudio.Sound.dropBox);
    }
	
	string GetNextPrizeSprite()
	{
		mNextPrize prizeNext = cNextBarPrize.GetNextPrize();
		return cQuestCard.GetPrizeSpriteName(cMasterPrefs.Instance.TableId, prizeNext.prizeId, prizeNext.prizeColor);
	}
	
	bool CanUserBuy(int price)
	{
        return (cMasterPrefs.Instance.GoldBars >= price);
	}
	
	void ChangeBucksClicked()
	{
		int price = 3;
		bool canBuy = cMasterPrefs.Instance.Dollars >= price;
		// The cost is a fixed 3 bucks. Without enough bucks, nothing is deducted and the bucks
		// variant of the not-enough dialog opens.
		if(canBuy)
		{
			cMasterPrefs.Instance.Dollars -= price;
			cNextBarPrize.ChangeNextToRandomOnBuy();
			UpdateTopUIWidgets(true);
		}
		else
		{
			notEnoughCurrencyDlg.Show(cHudNotEnoughCurrencyDialog.DialogType.bucks);
		}
	}
	
	void ChangeGoldBarsClicked()
	{
		// Funds are checked before availability. If no needed prize is available, nothing is
		// charged and only the bottom sprite is refreshed.
		int price = GetPrice();
		bool canBuy = CanUserBuy(price);
		if(canBuy)
		{
			bool anAvailablePrize = cPool.IsNeededPrizeAvailable();
			if(anAvailablePrize)
			{
                // The prize is switched and the fill bar redrawn before the gold bars are
                // deducted.
                cNextBarPrize.ChangeNextToNeeded();
				cHud.ShowNextPrizeOnFillBar2D();
				cMasterPrefs.Instance.GoldBars -= price;
				NGUITools.SetActive(QuestIcon, false);
				NGUITools.SetActive(Arrow, false);
				NGUITools.SetActive(nextQuestPrizeBottom, false);

				NGUITools.SetActive(buyBtnGoldBarE, false);
				NGUITools.SetActive(buyBtnGoldBarD, true);
				
				// Resetting the tween with a 0.3 s duration replays the prize movement from its
				// start.
				TweenPosition tweenPos = prize.GetComponent<TweenPosition>();
				tweenPos.enabled = true;
				tweenPos.duration = 0.3f;
				tweenPos.Reset();
				
				cAnalyticsInterface.PlayAreaNextPrizeBuy(price);
				cHud.ShowGlowOnPrizeChange();
				// The top buy button stays off until PrizeChangeAnimCB re-enables it, for example
				// through HideBox's UpdateTopUIWidgets(false).
				topNonQuestPrizeBuyBtn.GetComponent<Collider>().enabled = false;
			}
			else
			{
				UpdateUI();
			}
		}
		else
		{
			notEnoughCurrencyDlg.Show(cHudNotEnoughCurrencyDialog.DialogType.goldBars);
		}
	}
    int GetPrice()
    {
        // The price grows with the current card: card 0 costs 20 gold bars and card 3 costs 35.
        return 5 * cQuestData.GetCurrentCardInProgressId(cMasterPrefs.Instance.TableId) + 20;
    }

    public void AnimateBox()
    {
        Debug.Log("animateBox");
        // This plays the animation on prizeBox's first child, the box Show parented there. HideBox
        // is started by name and runs 0.8 s later.
        prizeBox.transform.GetChild(0).GetComponent<Animation>().Play();
        StartCoroutine("HideBox");
    }

    IEnumerator HideBox()
    {
        yield return new WaitForSeconds(0.8f);
        NGUITools.SetActive(prizeBox, false);

        // This destroys the animated box instance, then the bottom prize and top widgets are
        // refreshed.
        DestroyObject(prizeBox.transform.GetChild(0).gameObject);

        NGUITools.SetActive(nextQuestPrizeBottom, true);
        UpdateUI();
        UpdateTopUIWidgets(false);

    }
	#endregion
	
	#region Private Methods - Button event callbacks
	
	
	void NeedMoreCloseClicked(){
		notEnoughDlg.SetActive(false);
	}
	
	void CloseClicked(){

		// Unity's bool check is false for a box already destroyed by HideBox, so Destroy runs only
		// on a live box.
		if(questBox){
			Destroy(questBox);
		}
		
		cUpcomingPrizeAnim anim = topNonQuestPrizeSprite.gameObject.GetComponent<cUpcomingPrizeAnim>();
		if(anim != null){
			// Stops the prize animation in case it is still playing when the dialog closes.
			anim.StopAnim();
		}
		
		cHud.ShowNextPrizeOnFillBar2D();
		cHudDialogs.HideChangeUpcomingDialog();
	}
	#endregion
}
