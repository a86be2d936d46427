/*
 * Keeps a static weekend-sale flag. Start sets it from preferences, then downloads a
 * platform-specific settings file; if the file's general_settings section has is_weekend_sale,
 * that value replaces the flag and is saved back. A coroutine polls the download once per frame,
 * and on timeout or error the saved value is reloaded.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class cSaleSettings : MonoBehaviour {
	
	#region Constants
	
	/// <summary>
	/// Counted in frames: one is added per yielded frame, so the wait ends after 20000 frames.
	/// </summary>
	private const float TIME_OUT = 20000f;
	
	private const string GENERAL_SETTINGS_KEY = "general_settings";
	
	// keys for api response parsing
	private const string Key_Is_Weekend_Sale = "is_weekend_sale";
	
	#endregion
	
	#region Private Variables

	private float timeElapsed;

	/// <summary>
	/// Public and static, so other code reads it without a reference; it is 0 until Start runs.
	/// </summary>
	public static int isWeekendSale=0;

	#endregion
	
	#region Unity Methods
	
	private void Start ()
	{
		isWeekendSale = cMasterPrefs.Instance.SaleServerCheck;
		DownloadSettings();
	}
	
	#endregion
	
	#region Private Methods
	
	private void DownloadSettings()
	{
		if (cUtils.IsNetWorkAvailable())
		{
			// The platform name forms the file name, so each platform reads its own settings file.
			string downloadURL = string.Concat("https://settings-host.example/CP_/settings_", gSimulation.platform.ToString(), ".txt");
			
			WWW download = new WWW(downloadURL);
			
			timeElapsed = 0f;
			
			StartCoroutine(ExecuteRequest(download));
		}
	}
	
	IEnumerator ExecuteRequest(WWW request)
	{
		bool isTimedOut = false;
		
		while (!request.isDone)
		{
			if (timeElapsed < TIME_OUT)
			{
				timeElapsed++;
				yield return 0;
			}
			else
			{
				Debug.LogError("ERROR!! Sale settings call timed out");
				
				isTimedOut = true;
				break;
			}
		}
		if (!isTimedOut && request.error == null)
		{
			SettingsDownloadSuccess(request);
		}
		else
		{
			Debug.LogError(request.error);
			
			LoadFromPrefsIfSaved();
		}
	}
	
	private void LoadFromPrefsIfSaved()
	{
		isWeekendSale=cMasterPrefs.Instance.SaleServerCheck;
		Debug.Log ("Loaded From Prefs");
	}
	
	private void SettingsDownloadSuccess(WWW request) {
		
		Debug.Log ("SettingsDownloadSuccess");
		
		Dictionary<string, object> json = cUtils.GetResponseDict (request.text);
		if (json != null && json.ContainsKey(GENERAL_SETTINGS_KEY)) {
			
			ParsekeyDictionary(json [GENERAL_SETTINGS_KEY] as Dictionary<string, object>);
			
		}
	}
	
	private void ParsekeyDictionary (Dictionary<string, object> keyDic) {

		if (keyDic.ContainsKey(Key_Is_Weekend_Sale)) {

			// Convert.ToInt32 accepts either a number or a numeric string from the parsed JSON; 1
			// and "1" both give 1.
			isWeekendSale= Convert.ToInt32(keyDic[Key_Is_Weekend_Sale]);
			cMasterPrefs.Instance.SaleServerCheck = isWeekendSale;
		}
	}
	#endregion
	
}
