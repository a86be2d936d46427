/*
 * Downloads a common settings file once at start and, if it names a fallback URL that differs from
 * the current base URL, rewrites the game's server URLs from it and saves it in preferences. The
 * request is polled by a coroutine that checks it once per frame. On timeout or error, a
 * previously saved fallback URL is applied instead. Both paths build the same set of endpoint URLs
 * from one base.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Overrides the server urls in the game, using a remotely hosted common settings file.
/// </summary>
public class CommonSettingsService : MonoBehaviour
{
    #region Private Constants
    /// <summary>
    /// Counted in frames, not milliseconds: ExecuteRequest adds one per yielded frame, so the
    /// request is abandoned after 20000 frames, about 333 seconds at 60 fps.
    /// </summary>
    private const float TIME_OUT = 20000f;
    private const string FallBackUrlKey = "url_fallback";
    #endregion

    #region Private Variables
    private float timeElapsed;
    private string fallbackUrl;
    #endregion

    #region Unity Methods
    private void Start()
    {
        DownloadSettings();
    }
    #endregion

    #region Searvice Methods
    private void DownloadSettings()
    {
        // With no network, nothing is requested and no saved fallback is loaded, so the URLs keep
        // their current values.
        if (cUtils.IsNetWorkAvailable())
        {
            string downloadURL = "https://settings-host.example/settings_common.txt";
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
            UpdateGameUrls();
        }
        else
        {
            Debug.LogError(request.error);
            LoadFromPrefsIfSaved();
        }
    }
     
    private void LoadFromPrefsIfSaved()
    {
        // An empty saved value leaves every URL unchanged.
        if (cMasterPrefs.Instance.FallBackUrl != string.Empty)
        {
            fallbackUrl = cMasterPrefs.Instance.FallBackUrl;
            gConstants.BASE_URL = fallbackUrl;
            gConstants.SERVER_URL_USER = fallbackUrl + "/us/";
            gConstants.SERVER_URL_IAP = fallbackUrl + "/iap/ins_iap";
            gConstants.SERVER_URL_IAP_SUBMISSION = fallbackUrl + "/iap/credit_transaction";
            gConstants.SEND_DEVICE_TOKEN_URL = fallbackUrl + "/notificationsetting/save_device_token";
        }
    }
    private void SettingsDownloadSuccess(WWW request)
    {
        // fallbackUrl is set only when the parsed response has the key; otherwise it keeps any
        // earlier value.
        Dictionary<string, object> json = cUtils.GetResponseDict(request.text);
        if (json != null && json.ContainsKey(FallBackUrlKey))
        {
            fallbackUrl = json[FallBackUrlKey].ToString();
        }
    }

    private void UpdateGameUrls() {
        // A missing, empty or unchanged value skips the update, so preferences are written only
        // when the base URL actually changes.
        if (!string.IsNullOrEmpty(fallbackUrl) && !fallbackUrl.Equals(gConstants.BASE_URL)) {
            gConstants.BASE_URL = fallbackUrl;
            gConstants.SERVER_URL_USER = fallbackUrl + "/us/";
            gConstants.SERVER_URL_IAP = fallbackUrl + "/iap/ins_iap";
            gConstants.SERVER_URL_IAP_SUBMISSION = fallbackUrl + "/iap/credit_transaction";
            gConstants.SEND_DEVICE_TOKEN_URL = fallbackUrl + "/notificationsetting/save_device_token";
            cMasterPrefs.Instance.FallBackUrl = fallbackUrl;
        }
    }
    #endregion
}
