using UnityEngine;

/// <summary>
/// Which screen of the table scene is open. Each screen is a kit under the HUD; SetUI closes the
/// open one and opens the new one.
/// </summary>
public static class cUI
{
	public enum UI
	{
		mainMenu,
		shop,
		coinLab,
		grandWheel,
		slotMachine,
		outOfCoins,
		potion
	}

	public static UI activeId = UI.mainMenu;
	public static UI sender = UI.mainMenu;
	public static UI redirectOnCloseUI = UI.mainMenu;
	public static bool openingUI = false;

	public static void SetUI(UI ui)
	{
		if (activeId == UI.shop)
		{
			cShop.OnClose();
		}
		else if (activeId == UI.coinLab)
		{
			cCoinLab.OnClose();
		}
		NGUITools.SetActive(GetKit(activeId), false);

		activeId = ui;
		GameObject kit = GetKit(ui);
		NGUITools.SetActive(kit, true);
		if (ui == UI.shop)
		{
			cShop.OnOpen(kit);
		}
		else if (ui == UI.coinLab)
		{
			cCoinLab.OnOpen(kit);
		}
		else if (ui == UI.mainMenu)
		{
			cHud.OnOpen();
		}
	}

	static GameObject GetKit(UI ui)
	{
		switch (ui)
		{
			case UI.mainMenu: return cHud.refs.mainMenuKit;
			case UI.shop: return cHud.refs.shopKit;
			case UI.coinLab: return cHud.refs.coinLabKit;
			default: return null;
		}
	}
}
