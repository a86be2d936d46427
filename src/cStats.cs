/*
 * Writes a CSV of gameplay statistics during an automated, sped-up run. CreateNewStatsFile opens a
 * timestamped file, writes the header, creates a fresh mStats and raises Time.timeScale to 15.
 * Each WriteStatsLine call then appends one row of play time, level, coin and session figures, ten
 * prizes' colour counts, chip levels 1-10 and karma and special levels 1-4. CloseStatsFile closes
 * the writer and restores normal speed. After that, done turns later WriteStatsLine calls into
 * no-ops. CreateNewStatsFile must run first, because writer and stats start null.
 */
using UnityEngine;
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

public static class cStats 
{
	#region Constants
	public const float cyclePeriod = 300f;
	/// <summary>
	/// The simulation speed while stats are collected; the header records it.
	/// </summary>
	public const float timeScale = 15f;
	public const int MaxCoinsToDrop = 1000;
	#endregion
	
	#region Private Variables
	
	private static mPrizeStored[]	prize;
	
	#endregion
	
	#region Public Varibales

	public static bool				isAutomationOn 	= false;
	
	#endregion
	
	#region Static Variables
	
	private static StreamWriter		writer 			= null;
	public static mStats			stats			= null; 
	public static bool				done			= false;
	public static float				startTime		= 0f;
	public static float				cycleStamp 		= 0f;
	/// <summary>
	/// Evaluated once, when the class is first used; files land directly in Application.dataPath.
	/// </summary>
	public static string 			directory		= Application.dataPath + "/";
	#endregion 
	
	public static void WriteStatsLine()
	{ 
		// if we're done with collection cycles, return 
		if (done)
		{
			return;
		}
		// play hours
		string rstr = string.Empty;
		// Minutes since startTime, plus offline seconds as minutes, then hours. For example, 3600
		// s of Time.time and 1800 s offline give 60 + 30 = 90 minutes, or 1.5 hours.
		float tm = (Time.time - startTime) / 60f;
		// projected offline
		tm += stats.netOfflinePeriod / 60f;
		// actual play 
		float ht = tm / 60f;
		
		// The zero check avoids dividing by zero; for example, 4 sessions totalling 200 s average
		// 50.
		float asl = stats.sessionCount == 0 ? 0 : stats.netSessionLength / stats.sessionCount;
		rstr = ht + "," +
			cMasterPrefs.Instance.Level + ","  + 
			stats.coinsDropped  + "," +
				stats.coinsBanked  + "," +
				stats.coinsGuttered  + "," +
				stats.bonusCoinsBanked  + "," +
				stats.partyBucks  + "," +
				asl  + "," +
				stats.sessionCount  + ",";
		
		// prizes ( 2 )
		Dictionary<int,mPrizeSet> pz = cMasterPrefs.Instance.GetTablePrizes(0);
		List<int> keylist = new List<int>();
		keylist = pz.Keys.ToList();
		// Takes the first ten keys in dictionary order, with three colour counts each, to fill the
		// 30 P columns of the header. The table must hold at least ten prizes, or keylist[i]
		// throws ArgumentOutOfRangeException.
		for (int i = 0; i < 10; i++)
		{			
			mPrizeSet p = pz[keylist[i]];
			rstr += p.yellowCount + ",";
			rstr += p.blueCount + ",";
			rstr += p.redCount + ",";
		}
		// chip upgrades ( 2 )
		rstr += cUpgradesData.GetUpgradeLevel(UpgradeType.Chip,1) + ",";
		rstr += cUpgradesData.GetUpgradeLevel(UpgradeType.Chip,2) + ",";
		rstr += cUpgradesData.GetUpgradeLevel(UpgradeType.Chip,3) + ",";
		rstr += cUpgradesData.GetUpgradeLevel(UpgradeType.Chip,4) + ",";
		rstr += cUpgradesData.GetUpgradeLevel(UpgradeType.Chip,5) + ",";
		rstr += cUpgradesData.GetUpgradeLevel(UpgradeType.Chip,6) + ",";
		rstr += cUpgradesData.GetUpgradeLevel(UpgradeType.Chip,7) + ",";
		rstr += cUpgradesData.GetUpgradeLevel(UpgradeType.Chip,8) + ",";
		rstr += cUpgradesData.GetUpgradeLevel(UpgradeType.Chip,9) + ",";
		rstr += cUpgradesData.GetUpgradeLevel(UpgradeType.Chip,10) + ",";
		
		// karma powers ( 1 )
		rstr += cUpgradesData.GetUpgradeLevel(UpgradeType.Karma,1) + ",";
		rstr += cUpgradesData.GetUpgradeLevel(UpgradeType.Karma,2) + ",";
		rstr += cUpgradesData.GetUpgradeLevel(UpgradeType.Karma,3) + ",";
		rstr += cUpgradesData.GetUpgradeLevel(UpgradeType.Karma,4) + ",";
		
		// table upgrades ( 1 )
		rstr += cUpgradesData.GetUpgradeLevel(UpgradeType.Special,1) + ",";
		rstr += cUpgradesData.GetUpgradeLevel(UpgradeType.Special,2) + ",";
		rstr += cUpgradesData.GetUpgradeLevel(UpgradeType.Special,3) + ",";
		rstr += cUpgradesData.GetUpgradeLevel(UpgradeType.Special,4);
		// stats are good, write them
		
		writer.WriteLine(rstr);
		// Flushed after every row, so completed rows reach the file even if the run stops before
		// CloseStatsFile.
		writer.Flush();
		Debug.Log("Line:::" + rstr );
		// Level 999 closes the file right after its row is written, ending the run.
		if(cMasterPrefs.Instance.Level == 999)
		{
			CloseStatsFile();
			return;
		}
	}
	public static void CreateNewStatsFile()
	{
		DateTime dt = DateTime.Now;
		// The name is built from day, month, hour, minute and second, with no year and no zero
		// padding.
		writer = new StreamWriter(directory + "cpstats" + 
		                          "-" + dt.Day + 
		                          "-" + dt.Month + 
		                          "-" + dt.Hour +
		                          "-" + dt.Minute+
		                          "-" + dt.Second + ".csv");
		writer.WriteLine("Hours(TS:" + timeScale + "), Level, CoinsDropped, CoinsBanked, CoinsGuttered, BonusCoinsBanked, PartyBucks, AvgSessionLength, NumSessions, " +
		                 "P1a,P1b,P1c, P2a,P2b,P2c, P3a,P3b,P3c, P4a,P4b,P4c, P5a,P5b,P5c, P6a,P6b,P6c, P7a,P7b,P7c, P8a,P8b,P8c, P9a,P9b,P9c, P10a,P10b,P10c, "+
		                 "C1, C2, C3, C4, C5, C6, C7, C8, C9, C10, "+
		                 "TU1, TU2, TU3, TU4, "+
		                 "S1, S2, S3, S4");
		stats = new mStats();
		// Raises simulation speed fifteenfold; the header's Hours column records this scale.
		Time.timeScale = timeScale;
		cycleStamp = Time.time;
		startTime = Time.time;
		stats.lastSessionStart = Time.time;
	}
	public static void CloseStatsFile()
	{
        isAutomationOn = false;
		
		writer.Close();
		done = true;
		// get back to normal speed
		Time.timeScale = 1f;
	}
	/// <summary>
	/// Writes a final row before closing; if done is already set, the row is skipped but
	/// CloseStatsFile still runs.
	/// </summary>
	public static void CoinsLimitReached()
	{
		WriteStatsLine();
		CloseStatsFile();
        isAutomationOn = false;
	}
}
