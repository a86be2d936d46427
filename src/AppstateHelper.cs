using UnityEngine;

/// <summary>
/// The component of SceneLoading's permanent "permanentUI" object: it launches the game once,
/// runs the per-frame ticks and saves on pause and quit. It survives scene loads.
/// </summary>
public class AppstateHelper : MonoBehaviour
{
	public TextAsset economyData;
	public GameObject uiLabNotification;
	public GameObject loadingView;

	void Start()
	{
		DontDestroyOnLoad(gameObject);
		cAppManager.GameLaunched(economyData);
	}

	void Update()
	{
		cBanker.TickRegenCounter();
		cBanker.TickLimiter();
		cCoinLab.Tick();
	}

	void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			cAppManager.GamePaused();
		}
	}

	void OnApplicationQuit()
	{
		cAppManager.GameQuit();
	}
}
