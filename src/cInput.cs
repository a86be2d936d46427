using UnityEngine;


public class cInput :  MonoBehaviour
{

    // Drop prefabs
	public Camera inputCamera;
	public GameObject coinPrefab;

	// Use this for initialization
	void Start () {
        UICamera.fallThrough = gameObject;// Tell the UI code to broadcast the click up
	}

	/// <summary>
	/// A tap reaches this handler through UICamera.fallThrough, and it only acts while the main
	/// menu is the active UI.
	/// </summary>
	void OnClick ()
	{
        if (cUI.activeId != cUI.UI.mainMenu)
            return;

        RaycastHit hit;
        Ray ray = inputCamera.ScreenPointToRay(Input.mousePosition);
        // 1024 is bit 10, so the raycast only sees colliders on layer 10.
        int m_Mask = 1024;//A mask strored to reference the DropZone layer


        if (Physics.Raycast(ray, out hit, 100, m_Mask)) //Check if the raycast hits the DropZone's collider.
        {
            if (hit.collider.tag == "dropZone" || hit.collider.tag == "dropZonePlate") //See whether the mouse hit the Dropzone.
            {
                Vector3 dropPoint = hit.point; //OK it clicked a droppzone, so we set the dropPoint to that position..

                // The outer check only lets dropZone or dropZonePlate tags through, so this
                // smallCoin test never passes.
                if (hit.collider.tag == "smallCoin" && dropPoint.z > -1.7f)
                {
                    return; // Dont let them drop coins too close to the top of the table on the invisible collider (It hits the top cones)
                }

                if (hit.collider.tag == "dropZonePlate") // If we hit the plate, we drop on it..
                {
                    dropPoint.y = gSimulation.dropY;
                }
                else // If we hit the droppable area, we drop just above it
                {
                    dropPoint.y += gSimulation.dropThumbOffsetY;
                }



                // Adjust DropPositin here
                if (dropPoint.z > gSimulation.dropMaxZ) // also added Thumb height compensation above
                {
                    if (dropPoint.z > gSimulation.dropMaxZ + gSimulation.dropZAllowedOffset) // also added Thumb height compensation above
                    {
                        return;
                    }
                    else
                    {
                        dropPoint.z = gSimulation.dropMaxZ;
                    }
                }


                // The tap hint is turned off before the limiter and coin checks, so a refused tap
                // still clears it.
                cHud.DisableTapHere();

				//Check if we can spawn a coin (spawner resources), or return if not...
				if(gSimulation.limiterCount == 0){
                    cHud.BuzzLimiter();
                    return;
                }

                // Buzz and return to store 

                if (cMasterPrefs.Instance.Coins <= 0) {

                    cHud.BuzzCoinShop();
                    // The need-coins dialog opens only when the player has no coins and
                    // limiterCount is at least 5.
                    if (gSimulation.limiterCount >= 5)// show not enough coin dialog 5 tap attempts
                        cHudDialogs.ShowNeedCoinsDialog();
                    return;
                }
                // The check is for exactly 20, so ads preload once as the count passes 20 on the
                // way down.
                if (cMasterPrefs.Instance.Coins == 20)
                { // preload ads when player is about to end his supply of coins
                    cAdsManager.Instance.PreLoadAds();
                }

                // Adjust drop position and spawn   

                if (dropPoint.z < gSimulation.dropMinZ)
                {
                    dropPoint.z = gSimulation.dropMinZ;
                }


                if (dropPoint.x < gSimulation.dropMinX)
                {
                    dropPoint.x = gSimulation.dropMinX;
                }
                if (dropPoint.x > gSimulation.dropMaxX)
                {
                    dropPoint.x = gSimulation.dropMaxX;
                }


				float tempDropThumbOffset = gSimulation.dropThumbOffset;

				// The thumb offset is applied only if the point stays above dropMinZ. For example,
				// with dropMinZ at -3 and an offset of 0.5, a z of -2.8 is kept as it is.
				if(dropPoint.z - tempDropThumbOffset > gSimulation.dropMinZ){
					//check allowed and only then apply an offset so that thumb isnt covering the drop
					dropPoint.z -= tempDropThumbOffset;
				}


                cSpawner.DropTapCoin(dropPoint);
                gSimulation.coinsDroppedPerSession++;
            }
        }
    }

    /// <summary>
    /// Spawns a small coin at a fixed 22.5 degree yaw with only a vertical velocity, registers it
    /// with the spawner and stamps the drop time.
    /// </summary>
    public static void StatsDrop(Vector3 dropPoint) {

        Quaternion dropRotation = Quaternion.Euler(0, 22.5f, 0);
        GameObject spawned = (GameObject)GameObject.Instantiate(cHud.inactiveReferences.coinSmall, dropPoint, dropRotation);
        spawned.GetComponent<Rigidbody>().velocity = new Vector3(0f, gSimulation.dropVelcotityY, 0f);
        cSpawner.RegisterSpawn(cHud.inactiveReferences.coinSmall, spawned);

        cBanker.DoTapCoinDropCalculations();

        cSpawner.lastDropStamp = Time.time;


    }
}
