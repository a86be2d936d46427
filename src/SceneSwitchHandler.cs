/*
 * Preloads ads after a scene loads, when the active scene's name matches one of six Scenes
 * members.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneSwitchHandler : MonoBehaviour
{
    #region Unity Methods

    /// <summary>
    /// Called after a scene is loaded.
    /// Use this method to create ad instances.
    /// </summary>
    private void OnLevelWasLoaded(int level)
    {
        // The loaded level index is not used. The active scene's name is compared with enum member
        // names, so scene files must be named exactly like "SceneShop". Any other scene, such as
        // SceneLoading, triggers no preload.
        string level_name = SceneManager.GetActiveScene().name;
        if (Scenes.SceneMain.ToString() == level_name)
        {
            cAdsManager.Instance.PreLoadAds();
        }
        else if (Scenes.SceneShop.ToString() == level_name)
        {
            cAdsManager.Instance.PreLoadAds();
        }
        else if (Scenes.SceneJungle.ToString() == level_name)
        {
            cAdsManager.Instance.PreLoadAds();
        }
        else if (Scenes.SceneSlot.ToString() == level_name)
        {
            cAdsManager.Instance.PreLoadAds();
        }
        else if (Scenes.SceneWheel.ToString() == level_name)
        {
            cAdsManager.Instance.PreLoadAds();
        }
        else if (Scenes.SceneCoinLab.ToString() == level_name)
        {
            cAdsManager.Instance.PreLoadAds();
        }
    }

    #endregion
}
