using UnityEngine;

/// <summary>
/// The loading view on the permanent UI, shown while a screen opens.
/// </summary>
public static class cLoadingView
{
	static GameObject view;

	public static void Init()
	{
		view = GameObject.Find("permanentUI").GetComponent<AppstateHelper>().loadingView;
	}

	public static void Hide()
	{
		NGUITools.SetActive(view, false);
	}
}
