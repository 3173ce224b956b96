/*
 * On each enable, puts the discount count on the sales tab badge and hides the badge when the
 * count is zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopMenu : BaseMenu {
	public ShopSalesTab shopSalesTab;

	public Text salesCount;

	public void OnEnable() {
		SetupSalesTabButton();
	}

	public void SetupSalesTabButton() {
		int count = Discount.list == null ? 0 : Discount.list.Length;
		salesCount.transform.parent.gameObject.SetActive(count > 0);
		salesCount.text = count.ToString();
	}
}
