using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns coins, prizes and special coins onto the table and keeps the registry of table items.
/// </summary>
public static class cSpawner
{
	public static float lastDropStamp;
	public static List<GameObject> tableItems = new List<GameObject>();

	public static void DropTapCoin(Vector3 dropPoint)
	{
		cInput.StatsDrop(dropPoint);
	}

	public static void RegisterSpawn(GameObject prefab, GameObject spawned)
	{
		spawned.name = prefab.name;
		tableItems.Add(spawned);
	}

	/// <summary>
	/// Spawns one item from the prefab at a random point above the back of the table.
	/// </summary>
	public static GameObject Spawn(GameObject prefab)
	{
		Vector3 point = new Vector3(Random.Range(gSimulation.dropMinX, gSimulation.dropMaxX), gSimulation.dropY, gSimulation.dropMinZ);
		GameObject spawned = (GameObject)Object.Instantiate(prefab, point, Quaternion.identity);
		RegisterSpawn(prefab, spawned);
		return spawned;
	}

	public static void MultiPrizeSpawn(List<int> prizeIds)
	{
		foreach (int prizeId in prizeIds)
		{
			Spawn(cHud.inactiveReferences.prize).name = "prize_" + prizeId;
		}
	}

	public static void MultiSpecialSpawn(List<int> coinIds)
	{
		foreach (int coinId in coinIds)
		{
			Spawn(cHud.inactiveReferences.specialCoin).name = "special_" + coinId;
		}
	}

	public static void MultiBlitzSpawn(int coins)
	{
		for (int i = 0; i < coins; i++)
		{
			Spawn(cHud.inactiveReferences.coinSmall);
		}
	}

	public static void ShowZombieWarning()
	{
		cHudDialogs.ShowDialog(mHudDialogs.DialogId.zombie, cHud.refs.zombieWarning);
	}

	/// <summary>
	/// The items still on the table, as saved data.
	/// </summary>
	public static List<mTableItem> GetTableItems()
	{
		List<mTableItem> items = new List<mTableItem>();
		foreach (GameObject o in tableItems)
		{
			if (o != null)
			{
				mTableItem item;
				item.prefabName = o.name;
				item.position = o.transform.position;
				item.rotation = o.transform.rotation;
				items.Add(item);
			}
		}
		return items;
	}
}
