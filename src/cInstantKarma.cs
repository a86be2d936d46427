using System.Linq;
using UnityEngine;


/// <summary>
/// static class to trigger Instant karma powers
/// if Activated from heads Icon then tableKarma info is already set.
/// if Instant karma is actiavted (from HUD or apart from tableKarma) then table Karma needs to set before proceeding
/// </summary>
public static class cInstantKarma
{
    public static void ShowInstantKarmaDialog()
    {
        cAnalyticsInterface.PlayAreaKarmaTry();
        cHudDialogs.ShowInstantKarmaDialog();
    }



    //Activated from instant Karma Dialog
    //gets the power number(stored in tableSpecificKarma) and sets table level KarmaType info
    //Activates the karma power
    public static void GetInstantKarma(int karmaType)
    {
        if (isPowerUnlocked(karmaType)){ // Check whether the power is unlocked

            if (cMasterPrefs.Instance.InstantKarmaCount > 0) // check the available number of powers
            {
                if (!isPowerUpActive(karmaType))
                {
                    // Deduct the power count
                    cMasterPrefs.Instance.InstantKarmaCount--;
                    // Close the dialog
                    // Reset the karma icon in footer
                    // Set table Karma level info and deduct the power count. Activate the Karma Power

                    cHudDialogs.CloseInstantKarmaDialog();
                    cHud.ResetKarma();
                    // Karma is filled to its maximum and the table's karma type is set, and the
                    // dispatch below reads that type back from the table.
                    cData.AddKarma(gEconomy.generalSettings.maxKarma);
                    cTableCurrentKarmas.SetKarmaTypeForCurrentTable(karmaType);

                    cHud.UpdateKarmaFill(true);
                    cHud.OnOpen();
                    // Coin Cannon is the default, so analytics reports that name for a type with
                    // no branch.
                    string powerName = "Coin Cannon";
                    int currentActivatedKarmaType = cTableCurrentKarmas.GetKarmaTypeForCurrentTable();



                    if (currentActivatedKarmaType == 4)//Coincannon
                    {
                        powerName = "Coin Cannon";
                        cTableCannon.Launch();

                    }
                    else if (currentActivatedKarmaType == 1)//shield
                    {
                        powerName = "Coin Shield";
                        cTableShields.LaunchShields();
                    }
                    else if (currentActivatedKarmaType == 3)//megadozer
                    {
                        powerName = "Mega Doze";
                        cTable.DoMegaDozer();
                    }
                    else if (currentActivatedKarmaType == 2)//Coinquake
                    {
                        powerName = "Coin Quake";
                        cTable.DoCoinQuake();
                    }
                    else if (currentActivatedKarmaType == 5)//tornado
                    {
                        powerName = "Tornado";
                        cTable.DoTornado();
                    }
                    else if (currentActivatedKarmaType == 9)//pigmeambush
                    {
                        powerName = "Pigmy Ambush";
                        cTable.DoPigme();
                    }
                    else if (currentActivatedKarmaType == 6)//junglefence
                    {
                        powerName = "Jungle Fence";
                        cTable.DoFence();
                    }
                    else if (currentActivatedKarmaType == 8)//monkeymegadozer
                    {
                        powerName = "Monkey Mega Dozer";
                        cTable.ActivateAngryMonkeyMegaDozer();
                    }
                    else if (currentActivatedKarmaType == 7)//junglemonkeydoor
                    {
                        powerName = "Monkey Drum";
                        // The door opens before the drum starts on the table.
                        JungleTreeDoor.OpenDoor();
                        cTable.DoMonkeyDrum();
                    }
                    else if (currentActivatedKarmaType == 10)//spiritcall
                    {
                        powerName = "Spirit Call";
                        cTable.DoSpirt();
                    }
                    
					// Karma is reset both before and after the launch, so the footer ends up empty
					// once a power is used.
					cHud.ResetKarma ();
                    Singleton<cRateUs>.Instance.CheckStatus();
                    cAnalyticsInterface.PlayAreaKarmaSelected(powerName);
                }
            }
        }
        else
        {
            cHudDialogs.ShowKarmaPowerLockedDialog();
        }
    }

    //Checks whether the current power is UnLocked
    static bool isPowerUnlocked(int KarmaType)
    {
        if (KarmaType == 3)//megadozer
        {
            return true;
        }
        else if (KarmaType == 2)//Coinquake
        {
            return true;
        }
        else if (KarmaType == 5)//tornado
        {
            return cQuestData.IsCardRevealed(4);
        }
        else if (KarmaType == 9)//pigmeambush
        {
            return cQuestData.IsCardRevealed(5);
        }
        else if(KarmaType == 8)//monkeymegadozer
        {
            return cQuestData.IsCardRevealed(6);
        }
        else if (KarmaType == 6)//junglefence
        {
            return cQuestData.IsCardRevealed(7);
        }
        else if (KarmaType == 7)//junglemonkeydoor
        {
            return true;
        }
        else if (KarmaType == 10)//spiritcall
        {
            return cQuestData.IsCardRevealed(8);
            
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Karmas the type is activated or not.
    /// These can be shown in HUD
    /// Shows in table only if the specific feature has been unlocked.
    /// </summary>
    /// <returns><c>true</c>, if type is activated <c>false</c> otherwise.</returns>
    /// <param name="KarmaType">Karma type.</param>
    public static bool isPowerUpActive(int KarmaType)
    {
        if (KarmaType == 1)//shield
        {
            return cTable.isShieldActive();
        }
        else if (KarmaType == 3)//megadozer
        {
            return cTable.isMegaDozerActive();
        }
        else if (KarmaType == 5)//tornado
        {
            return cTable.isTornadoActive();
        }
        else if (KarmaType == 4)//Coincannon
        {
            return cTable.isCannonActive();
        }
        else if (KarmaType == 2)//Coinquake
        {
            return cTable.isQuakeOn();
        }
        else if (KarmaType == 9)//pigmeambush
        {
            return cTable.isPigmyAmbushActive();
        }
        else if (KarmaType == 6)//junglefence
        {
            return cTable.isJungleFenceActive();
        }
        else if (KarmaType == 8)//monkeymegadozer
        {
            return cTable.isMonkeyMegaDozerActive();
        }
        else if (KarmaType == 7)//junglemonkeydoor
        {
            return cTable.isMonkeyDrumQuakeOn();
        }
        else if (KarmaType == 10)//spiritcall
        {
            return cTable.isSpiritCallActive();
        }
        else
        {
            return false;
        }
    }
}
