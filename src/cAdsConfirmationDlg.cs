/*
 * Each time the dialog is enabled it draws a new random reward type into the shared static
 * cAdsOnFairy.currentRewardType, then sets the label text and both icons to match it. The chosen
 * type stays in that field after the dialog is shown.
 */
using UnityEngine;

public class cAdsConfirmationDlg : MonoBehaviour {

	public UILabel RewardText;
	public UISprite IconLeft;
	public UISprite IconRight;

	private void OnEnable()
	{
		cAdsOnFairy.currentRewardType = cAdsOnFairy.GetRandomRewardType();
		SetRewardText();
		Debug.LogError(cAdsOnFairy.currentRewardType);
	}
	
	/// <summary>
	/// Each known reward type sets the text and the same sprite on both icons. A type that matches
	/// no branch leaves the previous text and sprites in place. MakePixelPerfect then resizes both
	/// icons to their sprite's native size.
	/// </summary>
	void SetRewardText() {
		if (cAdsOnFairy.currentRewardType == RewardType.Bucks)
		{
			RewardText.text = "the fairy bonus: 2 Party Bucks";
			IconLeft.spriteName = "img_icon_dollar";
			IconRight.spriteName = "img_icon_dollar";
			
		}
		else if(cAdsOnFairy.currentRewardType == RewardType.Coins)
		{
			RewardText.text = "the fairy bonus: 20 Coins";
			IconLeft.spriteName = "coins_icon";
			IconRight.spriteName = "coins_icon";
			
		}
		else if(cAdsOnFairy.currentRewardType == RewardType.GoldBars){
			RewardText.text = "the fairy bonus: 15 Gold Bars";
			IconLeft.spriteName = "goldbar";
			IconRight.spriteName = "goldbar";

		}
		else if(cAdsOnFairy.currentRewardType == RewardType.SpinTokens){
			RewardText.text = "the fairy bonus: 1 Spin Token";
			IconLeft.spriteName = "dlg_icon_token";
			IconRight.spriteName = "dlg_icon_token";

		}
		else if(cAdsOnFairy.currentRewardType == RewardType.Potions)
		{
			RewardText.text = "the fairy bonus: 1 Potion";
			IconLeft.spriteName = "potion";
			IconRight.spriteName = "potion";

		}
		IconLeft.MakePixelPerfect();
		IconRight.MakePixelPerfect();
	}
}
