/*
 * Each time the tab is enabled, slot i shows shop entry COINS_FREE + i. The first line of the
 * localized description is the caption, the second line is the description, and the price is
 * copied as it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopFreeCoinsTab : MonoBehaviour {
	public ShopCoinsSlot[] slots;

	public void OnEnable() {
		for (int i = 0; i < slots.Length; i++) {
			var slot = slots[i];
			string[] shopDesc = ShopDesc.list[(int)SHOP_ITEM.COINS_FREE + i].description[(int)Localization_APvDZ.language].Split('\n');
			slot.caption.text = shopDesc[0];
			slot.description[0].text = shopDesc[1];
			slot.price.text = ShopDesc.list[(int)SHOP_ITEM.COINS_FREE + i].price;
		}
	}
}
