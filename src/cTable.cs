using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The table: its kind from the saved TableId, and the karma powers on it. A launched power stays
/// active for its duration from the karma upgrade data.
/// </summary>
public static class cTable
{
	public static bool isOceanTableEventReward = false;
	public static bool isJungleTableEventReward = false;

	static Dictionary<int, float> powerEndStamps = new Dictionary<int, float>();
	public static float portalEndStamp;

	public static bool IsOceanTable()
	{
		return cMasterPrefs.Instance.TableId == (int)TableType.OCEAN;
	}

	public static bool IsJungleTable()
	{
		return cMasterPrefs.Instance.TableId == (int)TableType.JUNGLE;
	}

	public static void LaunchPower(int karmaType)
	{
		powerEndStamps[karmaType] = Time.time + cData.GetKarmaPowerDuration(karmaType);
	}

	static bool IsPowerOn(int karmaType)
	{
		float end;
		return powerEndStamps.TryGetValue(karmaType, out end) && Time.time < end;
	}

	public static void DoCoinQuake() { LaunchPower(2); }
	public static void DoMegaDozer() { LaunchPower(3); }
	public static void DoTornado() { LaunchPower(5); }
	public static void DoFence() { LaunchPower(6); }
	public static void DoMonkeyDrum() { LaunchPower(7); }
	public static void ActivateAngryMonkeyMegaDozer() { LaunchPower(8); }
	public static void DoPigme() { LaunchPower(9); }
	public static void DoSpirt() { LaunchPower(10); }

	public static bool isShieldActive() { return IsPowerOn(1); }
	public static bool isQuakeOn() { return IsPowerOn(2); }
	public static bool isMegaDozerActive() { return IsPowerOn(3); }
	public static bool isCannonActive() { return IsPowerOn(4); }
	public static bool isTornadoActive() { return IsPowerOn(5); }
	public static bool isJungleFenceActive() { return IsPowerOn(6); }
	public static bool isMonkeyDrumQuakeOn() { return IsPowerOn(7); }
	public static bool isMonkeyMegaDozerActive() { return IsPowerOn(8); }
	public static bool isPigmyAmbushActive() { return IsPowerOn(9); }
	public static bool isSpiritCallActive() { return IsPowerOn(10); }

	/// <summary>
	/// Records in portalEndStamp when the portal closes: the given seconds from now.
	/// </summary>
	public static void ActivatePortal(int seconds)
	{
		portalEndStamp = Time.time + seconds;
	}

	/// <summary>
	/// One comet per comet chip level lands on the table.
	/// </summary>
	public static void SpawnComet(int level)
	{
		for (int i = 0; i < Mathf.Max(1, level); i++)
		{
			cSpawner.Spawn(cHud.inactiveReferences.comet);
		}
	}
}
