using UnityEngine;

/// <summary>
/// The prefabs that the table spawns from, on the "InactiveReferences" object.
/// </summary>
public class pInactiveReferences : MonoBehaviour
{
	public GameObject coinSmall, prize, specialCoin, comet;
}
