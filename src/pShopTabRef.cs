using UnityEngine;

/// <summary>
/// One product cell of the shop: while a sale is on, a cell whose product has a sale version shows
/// the sale price and tag.
/// </summary>
public class pShopTabRef : MonoBehaviour
{
	public float price;
	public UILabel lblPrice;
	public GameObject saleTag;
	public bool hasSale;

	public void UpdateCell(float factor, bool shouldShow)
	{
		shouldShow = shouldShow && hasSale;
		float shown = shouldShow ? price * (1f - factor) : price;
		lblPrice.text = "$" + shown.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
		NGUITools.SetActive(saleTag, shouldShow);
	}
}
