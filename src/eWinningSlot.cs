/*
 * Stores whatever collides with this object in the cSlot prize field matching its Slot_1 to Slot_3
 * tag; other tags are ignored.
 */
using UnityEngine;

public class eWinningSlot : MonoBehaviour {

	private void OnCollisionEnter(Collision other)
	{
		if(gameObject.tag == "Slot_1")
			cSlot.prizeSlot1 = other.gameObject;
		else if(gameObject.tag == "Slot_2")
			cSlot.prizeSlot2 = other.gameObject;
		else if(gameObject.tag == "Slot_3")
			cSlot.prizeSlot3 = other.gameObject;
	}
}
