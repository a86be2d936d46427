/// <summary>
/// The free shop: the offer wall inside the shop screen.
/// </summary>
public static class cFreeShop
{
	public static void OnOpen()
	{
		cAnalyticsInterface.BankFree();
	}
}
