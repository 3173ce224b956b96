/*
 * Fills the coin shop rows from ShopDesc.list, starting at startIndex. Each description is split
 * on newlines into caption and detail. Visible rows are then stacked top-down with 8-unit gaps,
 * and content is sized to fit them.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopCoinsTab : MonoBehaviour {
	public ShopCoinsSlot[] slots;

	public RectTransform content;

	public SHOP_ITEM startIndex = SHOP_ITEM.COINS_FREE;

	public void OnEnable() {
		for (int i = 0; i < slots.Length; i++) {
			var slot = slots[i];
			string[] shopDesc = ShopDesc.list[(int)startIndex + i].description[(int)Localization_APvDZ.language].Split('\n');
			slot.caption.text = shopDesc[0];
			slot.description[0].text = shopDesc[1];
			// In the COINS_10 tab row 5 gets the COINS_0_FREE text and an "OK" price, but rows 5
			// and up are then hidden.
			if (startIndex == SHOP_ITEM.COINS_10) {
				if (i != 5) {
					slot.price.text = ShopDesc.list[(int)startIndex + i].price;
				}
				else {
					shopDesc = ShopDesc.list[(int)SHOP_ITEM.COINS_0_FREE].description[(int)Localization_APvDZ.language].Split('\n');
					slot.caption.text = shopDesc[0];
					slot.description[0].text = shopDesc[1];
					slot.price.text = "OK";
				}

				slot.gameObject.SetActive(i < 5);
			}
			else if (i == 0) {
				if (APvDZ_Platform.current == PLATFORM.IGDI) {
					slot.gameObject.SetActive(false);
				}
			}
			else if (i == 1) {
				slot.gameObject.SetActive(!PlayerPrefs.HasKey("apvdz_fb_like"));
			}
			else if (i == 2) {
				slot.gameObject.SetActive(!PlayerPrefs.HasKey("apvdz_tw_follow"));
			}
		}

		// Three visible 200-high rows sit at 0, -208 and -416, giving indent 624 and a content
		// height of 632.
		float indent = 0;
		for (int i = 0; i < slots.Length; i++) {
			var slot = slots[i];
			if (slot.gameObject.activeInHierarchy) {
				slot.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -indent);
				indent += slot.GetComponent<RectTransform>().sizeDelta.y + 8;
			}
		}

		content.sizeDelta = new Vector2(0, indent + 8);
	}
}
