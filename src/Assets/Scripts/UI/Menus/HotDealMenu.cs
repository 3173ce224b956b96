/*
 * Popup for a timed discount: Show reads one entry of Discount.list and lays out banner, rows,
 * price and window size by discount type. Update counts down to the discount's expiry, Buy sends
 * the matching purchase through waitMenu, and the back button runs the callback given to Show. Buy
 * and Update rely on _discount, which is null until Show runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class HotDealMenu : BaseMenu {
	[Serializable]
	public class Slot {
		public GameObject gameObject;

		public Image[] plantIcons;

		public Image coinOrPowerupIcon;

		public Text description;

		/// <summary>
		/// Fills one row. A plantIndex of 0 or more shows a layered plant icon (back and front
		/// sprites chosen by plantValue, the middle one by plantIndex) and hides the coin/powerup
		/// icon. A negative plantIndex shows the coin/powerup icon instead.
		/// </summary>
		public void Setup(int coinIndex, int powerupIndex, int plantIndex, int plantValue, HotDealMenu hotDealMenu, string description = null) {
			if (plantIndex >= 0) {
				plantIcons[0].sprite = hotDealMenu.backPlantIconSprites[plantValue];
				plantIcons[1].sprite = hotDealMenu.plantIconSprites[plantIndex];
				plantIcons[2].sprite = hotDealMenu.frontPlantIconSprites[plantValue];
				plantIcons[0].gameObject.SetActive(true);
				coinOrPowerupIcon.gameObject.SetActive(false);
			}
			else {
				plantIcons[0].gameObject.SetActive(false);
				coinOrPowerupIcon.gameObject.SetActive(true);
			}

			if (coinIndex >= 0) {
				coinOrPowerupIcon.sprite = hotDealMenu.coinsSprites[coinIndex];
			}

			// If both indices are given, the powerup sprite wins because it is assigned last.
			if (powerupIndex >= 0) {
				coinOrPowerupIcon.sprite = hotDealMenu.powerupsSprites[powerupIndex];
			}

			// A null or empty description keeps the row's current text.
			if (!string.IsNullOrEmpty(description)) {
				this.description.text = description;
			}
		}
	}

	private Discount _discount;

	public Slot[] slots;

	public RectTransform window;

	public Text price;

	public Text timer;

	public Image banner;

	public Text caption;

	public Text discountValue;

	public Sprite[] powerupsSprites;

	public Sprite[] coinsSprites;

	public Sprite[] backPlantIconSprites;

	public Sprite[] frontPlantIconSprites;

	public Sprite[] plantIconSprites;

	public Sprite[] bannerSprites;

	public WaitMenu waitMenu;

	public BaseMenu successMenu;

	private System.Action _callback;

	private bool _fromClick;

	public void Show(int index) {
		Show(index, null, null);
	}

	/// <summary>
	/// Rows 0 and 1 hold the described items and rows 2–4 the quantity summary. One-item types
	/// (PARTIAL, COINS) hide row 1, show row 2 and use a 908-high window; two-item types show rows
	/// 3 and 4 and use 1120.
	/// </summary>
	public void Show(int index, BaseMenu backMenu, Action callback) {
		_callback = callback;
		_discount = Discount.list[index];
		banner.sprite = bannerSprites[(int)_discount.type];
		discountValue.text = "-" + _discount.value + "%";
		switch (_discount.type) {
			case Discount.TYPE.PARTIAL:
				slots[1].gameObject.SetActive(false);
				window.sizeDelta = new Vector2(1300, 908);
				slots[0].Setup(
					-1, -1, _discount.slots[0].description, 2, this,
					LocalizedTexts.GetValue(TEXT_ID.HOT_DEALS_UPGRADE_3)
				);
				caption.text = LocalizedTexts.GetValue(TEXT_ID.DISCOUNT_PARTIAL);
				price.text = Discount.prices[0];
				slots[2].gameObject.SetActive(true);
				slots[3].gameObject.SetActive(false);
				slots[4].gameObject.SetActive(false);
				slots[2].Setup(
					-1, -1, _discount.slots[0].description, 2, this,
					"x1"
				);


				break;
			case Discount.TYPE.COMPLETE:
				slots[1].gameObject.SetActive(true);
				window.sizeDelta = new Vector2(1300, 1120);
				slots[0].Setup(
					-1, -1, _discount.slots[0].description, 1, this,
					LocalizedTexts.GetValue(TEXT_ID.HOT_DEALS_UPGRADE_2)
				);
				slots[1].Setup(
					-1, -1, _discount.slots[0].description, 2, this,
					LocalizedTexts.GetValue(TEXT_ID.HOT_DEALS_UPGRADE_3)
				);
				caption.text = LocalizedTexts.GetValue(TEXT_ID.DISCOUNT_COMPLETE);
				price.text = Discount.prices[1];
				slots[2].gameObject.SetActive(false);
				slots[3].gameObject.SetActive(true);
				slots[4].gameObject.SetActive(true);

				slots[3].Setup(
					-1, -1, _discount.slots[0].description, 1, this,
					"x1"
				);
				slots[4].Setup(
					-1, -1, _discount.slots[0].description, 2, this,
					"x1"
				);
				break;
			case Discount.TYPE.GROUP:
				slots[1].gameObject.SetActive(true);
				window.sizeDelta = new Vector2(1300, 1120);
				slots[0].Setup(
					-1, -1, _discount.slots[0].description, 2, this,
					LocalizedTexts.GetValue(TEXT_ID.HOT_DEALS_UPGRADE_3)
				);
				slots[1].Setup(
					-1, -1, _discount.slots[1].description, 2, this,
					LocalizedTexts.GetValue(TEXT_ID.HOT_DEALS_UPGRADE_3)
				);
				caption.text = LocalizedTexts.GetValue(TEXT_ID.DISCOUNT_GROUP);
				price.text = Discount.prices[2];
				slots[2].gameObject.SetActive(false);
				slots[3].gameObject.SetActive(true);
				slots[4].gameObject.SetActive(true);
				slots[3].Setup(
					-1, -1, _discount.slots[0].description, 2, this,
					"x1"
				);
				slots[4].Setup(
					-1, -1, _discount.slots[1].description, 2, this,
					"x1"
				);
				break;
			case Discount.TYPE.PACK:
				slots[1].gameObject.SetActive(true);
				window.sizeDelta = new Vector2(1300, 1120);
				slots[0].Setup(
					-1, -1, _discount.slots[0].description, 2, this,
					LocalizedTexts.GetValue(TEXT_ID.HOT_DEALS_UPGRADE_3)
				);
				// The powerup row's text ID counts down from SHOP_POWERUP_PRICE_INFL by the slot
				// value: value 2 reads the ID two below it.
				slots[1].Setup(
					-1, _discount.slots[1].description, -1, -1, this, LocalizedTexts.GetValue((TEXT_ID)((int)TEXT_ID.SHOP_POWERUP_PRICE_INFL - _discount.slots[1].description))
				);
				caption.text = LocalizedTexts.GetValue(TEXT_ID.DISCOUNT_PACK);
				price.text = Discount.prices[3];
				slots[2].gameObject.SetActive(false);
				slots[3].gameObject.SetActive(true);
				slots[4].gameObject.SetActive(true);
				slots[3].Setup(
					-1, -1, _discount.slots[0].description, 2, this,
					"x1"
				);
				// The quantity shown for a pack powerup comes from
				// CONST.DISCOUNT_PACK_POWERUP_COUNT, indexed by the same slot value.
				slots[4].Setup(
					-1, _discount.slots[1].description, -1, -1, this,
					"x" + CONST.DISCOUNT_PACK_POWERUP_COUNT[_discount.slots[1].description]
				);

				break;
			case Discount.TYPE.COINS:
				slots[1].gameObject.SetActive(false);
				window.sizeDelta = new Vector2(1300, 908);

				// For coin deals the slot value n is shifted by one for the sprite: n = 2 uses
				// coinsSprites[3], text SHOP_COINS0+2, price Discount.prices[6] and quantity
				// CONST.PRICE_COINS[3].
				slots[0].Setup(_discount.slots[0].description + 1, -1, -1, -1, this, LocalizedTexts.GetValue((TEXT_ID)((int)TEXT_ID.SHOP_COINS0 + _discount.slots[0].description)));
				caption.text = LocalizedTexts.GetValue(TEXT_ID.DISCOUNT_COINS);
				price.text = Discount.prices[4 + _discount.slots[0].description];
				slots[2].gameObject.SetActive(true);
				slots[3].gameObject.SetActive(false);
				slots[4].gameObject.SetActive(false);
				slots[2].Setup(
					_discount.slots[0].description + 1, -1, -1, -1, this,
					"x" + CONST.PRICE_COINS[_discount.slots[0].description + 1]
				);
				break;
		}

		caption.text = LocalizedTexts.GetValue(TEXT_ID.HOT_DEALS_CAPTION);

		if (!string.IsNullOrEmpty(APvDZ_Platform.flurry_key)) {
			FlurryBinding.LogEvent("HotDeals_Create", _discount.GetParameters(_fromClick = true));
		}

		if (backMenu != null) {
			OpenWithBack(backMenu);
		}
	}

	/// <summary>
	/// Under an hour the remaining minutes become seconds, so the label reads mm:ss; otherwise it
	/// reads hh:mm. 90 minutes left gives "01:30" (hours:minutes). 30.5 minutes gives 1830, shown
	/// as "30:30" (minutes:seconds). Past expiry it shows "00:00".
	/// </summary>
	public override void Update() {
		base.Update();
		// Does nothing until Show has set a discount.
		if (_discount != null) {
			float min = (float)(_discount.expired - DateTime.UtcNow).TotalMinutes;
			if (min < 60) {
				min *= 60;
			}

			if (min < 0) {
				min = 0;
			}

			timer.text = ((int)min / 60).ToString("00") + ":" + ((int)min % 60).ToString("00");
		}
	}

	/// <summary>
	/// Shows a blocking wait popup, then asks waitMenu to buy the item for the discount type. The
	/// callback logs the outcome, and on success opens successMenu and calls _discount.Use. On
	/// failure it shows an error popup; dismissing it reopens this menu over _backMenu, or hides it
	/// if there is none.
	/// </summary>
	public void Buy() {
		Action<bool, int> action = (success, value1) => {
			if (_discount != null
			    && !string.IsNullOrEmpty(APvDZ_Platform.flurry_key)) {
				FlurryBinding.LogEvent("HotDeals_ClickToBuy", _discount.GetParameters(_fromClick));
			}

			if (success) {
				if (!string.IsNullOrEmpty(APvDZ_Platform.flurry_key)) {
					FlurryBinding.LogEvent("HotDeals_Bought", _discount.GetParameters(_fromClick));
				}

				if (_discount != null) {
					successMenu.OpenWithBack(_backMenu);
					_discount.Use();
					// With no back menu, the shop's sales tab is refreshed in place so the used
					// discount stops being offered.
					if (_backMenu == null) {
						MenuController.GetMenu<ShopMenu>().shopSalesTab.OnEnable();
						MenuController.GetMenu<ShopMenu>().SetupSalesTabButton();
					}

					GameLogic.AfterUpgrade();
				}
			}
			else {
				waitMenu.Show(LocalizedTexts.GetValue(TEXT_ID.PROC_FAIL), LocalizedTexts.GetValue(TEXT_ID.PROC_REQUEST_FAIL), false, true, false, this, (result1) => {
					if (_backMenu != null) {
						OpenWithBack(_backMenu);
					}
					else {
						SetActive(false);
					}
				});
			}
		};
		waitMenu.Show(LocalizedTexts.GetValue(TEXT_ID.PROC_WAIT), LocalizedTexts.GetValue(TEXT_ID.PROC_REQUEST), true, false, false, this, null);
		switch (_discount.type) {
			case Discount.TYPE.PARTIAL:
				waitMenu.BuyItem(APvDZ_ITEM.DISCOUNT_PARTIAL, action);
				break;
			case Discount.TYPE.COMPLETE:
				waitMenu.BuyItem(APvDZ_ITEM.DISCOUNT_COMPLETE, action);
				break;
			case Discount.TYPE.GROUP:
				waitMenu.BuyItem(APvDZ_ITEM.DISCOUNT_GROUP, action);
				break;
			case Discount.TYPE.PACK:
				waitMenu.BuyItem(APvDZ_ITEM.DISCOUNT_PACK, action);
				break;
			case Discount.TYPE.COINS:
				// Coin deals map to consecutive purchase items starting at COIN_GROUP1, offset by
				// the slot value.
				waitMenu.BuyItem((APvDZ_ITEM)((int)APvDZ_ITEM.COIN_GROUP1 + _discount.slots[0].description), action);
				break;
		}
	}

	public override void ClickBackButton() {
		// The callback fires only when this menu is on top: either it is the active popup, or no
		// popup is open and it is the active menu.
		if (popup && _activePopupMenu == this ||
			_activePopupMenu == null && !popup && _activeMenu == this) {
			if (_callback != null) {
				_callback.Invoke();
			}
		}

		base.ClickBackButton();
	}
}
