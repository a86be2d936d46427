/*
 * Declares only public fields that Unity serializes, so the slot lists, labels, sprites, cameras
 * and dialog parts are assigned in the scene and read by other code; nothing here runs.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene references of the coin lab screen, on its "UICoinLabReferences" object.
/// </summary>
public class pUICoinLabReferences : MonoBehaviour
{
	public List<GameObject> coin_slot_set, karma_slot_set, special_slot_set;
	public UILabel dollars;
	public Collider scrollDetector;
	public GameObject jungleHeaderFooterParent, oceanHeaderFooterParent, backBtn, tutorialArrow, draggable_camera, shinePrefab;
	public UISprite chipTab, chipTabOutline, karmaTab, karmaTabOutline, specialTab, specialTabOutline;
	public UISprite bgChessTexture, bgGlowLeft, back_button_bg;
	public UICamera camBackground, camScroller;
	/// <summary>
	/// Each dialog splits its objects into two arrays, so code can handle the tweenable ones apart
	/// from the rest.
	/// </summary>
	public GameObject[] dlgNeedRecipeRegular, dlgNeedRecipeTweenables, dlgNeedDollarsRegular, dlgNeedDollarsTweenables;
	public GameObject infoDialog, infoDlgBg, infoText;
}
