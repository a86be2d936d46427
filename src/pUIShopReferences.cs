/*
 * Only declares public fields that Unity serializes, so the shop's labels, cell arrays, panels and
 * bounds come from the scene and stay null or empty until assigned there; nothing here runs.
 */
using UnityEngine;

/// <summary>
/// The scene references of the shop screen, on its "UIShopReferences" object.
/// </summary>
public class pUIShopReferences : MonoBehaviour
{
	public UILabel lblBucks, lblCoins, lblTokens, lblPotion, lblGoldBars, title;
	public UILabel iBundleItemLbl2, iBundleItemLbl3;
	public UISprite iBundleItemImg2, iBundleItemImg3, glow_right;
	public GameObject[] tabTitles;
	public GameObject[] coinCells, dollarCells, spinTokenCells, potionCells, goldBarCells;
	public GameObject jungleHeaderFooterParent, oceanHeaderFooterParent, backBtn, iBundle, scrollUI, scrollDetector;
	public GameObject banner, banner20, banner40, offerWallUI, camera, countsGroup, topLeftBound, bottomRightBound;
	public UIDraggablePanel dragComp;
}
