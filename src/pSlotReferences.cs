using UnityEngine;

/// <summary>
/// The widgets of one coin lab slot cell.
/// </summary>
public class pSlotReferences : MonoBehaviour
{
	public UILabel lblName, lblLevel, lblCount1, lblCount2, lblCount3, lblInstantCost, lblSpeedUpCost, lblTime;
	public GameObject[] levelStars;
	public GameObject[] checks;
	public GameObject btnResearch, btnInstant, btnSpeedUp, btnQuest;
	public GameObject fillBar, fillBarCover, maxedOut, bgNeon, unlockStates, imgIcon;
}
