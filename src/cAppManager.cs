/*
 * Runs app startup and the save steps on pause and quit. GameLaunched loads economy data and bumps
 * the session count. It converts and then deletes old prefs while those steps are not yet
 * recorded, and sets dataLoaded. It then resets shot-limiter state, initializes the subsystems,
 * encrypts and saves prefs once, loads the scene for the current table and logs Game Open.
 * GamePaused and GameQuit both copy table items into prefs data, but only GamePaused writes to
 * disk and closes the session's coin-drop count.
 */
using UnityEngine;

public static class cAppManager  {
	/// <summary>
	/// This stays false until GameLaunched has finished the prefs conversion and deletion steps.
	/// </summary>
	public static bool dataLoaded = false;
	public static bool awakeCalled = true;
	
	public static void GameLaunched(TextAsset economyData)
	{
		cSettingsLoader.LoadEconomy(economyData);
		cAnalyticsInterface.TrackPlatform();
		
		
		cMasterPrefs.Instance.SessionNumber++;
		
		// The old prefs are read and converted here, before DeleteOldPrefs can run below in the
		// same launch.
		if(!cMasterPrefs.Instance.HaveOldPrefsConvertedToMaster())
		{
			cPlayerPrefs.LoadOldPrefsFromDisk();
			cMasterPrefs.Instance.ConvertOldPrefsToToMaster();
		}
		
		// #Save#
		if(!cMasterPrefs.Instance.HaveOldPrefsDeleted())
		{
			cMasterPrefs.Instance.DeleteOldPrefs();
		}


		dataLoaded = true;
		
		// Time.time counts seconds since startup, so the regen timer is measured from this launch.
		gSimulation.regenTimerLastUpdateStamp = Time.time;
		
		// Every launch starts the shot limiter full, at limiterMax, and in UseShotLimiter mode.
		gSimulation.limiterCount = gSimulation.limiterMax;
		gSimulation.limiterMode = ShotLimiterMode.UseShotLimiter;
		
		cLoadingView.Init();
		cAudio.Initialize() ;
		cShop.Initialize();
		cOptions.Initialize() ;
		cNotifications.ProcessNotifications();
		cLabNotification.Initialize();
		cPool.Initialize();
		cLeaderboards.Initialize();
		cFBStateManager.Initialize();
        Singleton<cServerReciptController>.Instance.Initialize();
		
		// #Save#
		if(!EncPlayerPrefs.HavePrefsEncrypted)
		{
			cMasterPrefs.Instance.EncryptAndSavePrefs();
		}

        // On the first session, music and sound are switched off before UpdateMusic applies the
        // setting.
        if (cMasterPrefs.Instance.IsFirstSession)
        {
            cMasterPrefs.Instance.MusicSoundOn = false;

        }

		cAudio.UpdateMusic();
		
		LoadGameScene();
		
		//Quest GA custom analytics for game open
		cAnalyticsInterface.GameOpen(cMasterPrefs.Instance.Level, Mathf.Max(0,cQuestData.GetUnlockedCellsCount(cQuestData.GetCurrentCardInProgressId(cMasterPrefs.Instance.TableId))) + "_" + Mathf.Max(0,cQuestData.GetCurrentCardInProgressId(cMasterPrefs.Instance.TableId)), Application.systemLanguage.ToString());
	}
	
	public static void GamePaused()
	{
		// #Analytics#
		cAnalyticsInterface.CoinsDroppedInSessionEnd();
		
		// Table items are copied into prefs data before WriteToDisk, so the write includes them.
		cMasterPrefs.Instance.CopyTableItemsToPrefsData();
		
		// #Save#
		EncPlayerPrefs.WriteToDisk();
	}
	
	public static void GameQuit()
	{		
		// Unlike GamePaused, nothing is written to disk here.
		cMasterPrefs.Instance.CopyTableItemsToPrefsData();
	}
	
	private static void LoadGameScene()
	{
        // If the table is neither the ocean nor the jungle table, no scene is loaded.
        if (cTable.IsOceanTable())
        {
            Application.LoadLevel(Scenes.SceneMain.ToString());
        }
        else if (cTable.IsJungleTable())
        {
            Application.LoadLevel(Scenes.SceneJungle.ToString());
        }
	}
}
