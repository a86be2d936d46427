using UnityEngine;

/// <summary>
/// One product cell of the shop: its price label shows the sale price while a sale is on.
/// </summary>
public class pShopTabRef : MonoBehaviour
{
	public float price;
	public UILabel lblPrice;
	public GameObject saleTag;

	public void UpdateCell(float factor, bool shouldShow)
	{
		float shown = shouldShow ? price * (1f - factor) : price;
		lblPrice.text = "$" + shown.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
		NGUITools.SetActive(saleTag, shouldShow);
	}
}
