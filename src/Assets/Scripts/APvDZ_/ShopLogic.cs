/*
 * Handles the shop's purchases: plant upgrades, full plant upgrades, super upgrades, special
 * weapons, a continue after game over, and coin packs bought from the store or earned through
 * social actions. The coin-priced Buy methods call Upgrade.SpendCoins. On success they apply the
 * effect and usually show a success screen. On failure they open the not-enough screen, suggest a
 * coin pack when the platform has a coin shop, and record what was being bought in notEnoughtGroup
 * and notEnoughtValue. BuyCoin starts a store purchase that ends in BuyCallback, which on success
 * calls BuyCoins to add coins and retry the recorded purchase. The shared fields must therefore be
 * set before the store flow starts and read before they are reset to 0.
 */
using System;
using UnityEngine;
using P31;
using System.Collections.Generic;

public class ShopLogic {
	/// <summary>
	/// Maps an upgrade entity value (0 to 6) to the item index used for icons, stats and ShopDesc
	/// entries; for example value 2 gives 5 and value 5 gives 2. Only seven entries exist, so value
	/// 7 or higher would throw.
	/// </summary>
	private static int[] _plantOrder = new int[] {0, 1, 5, 3, 4, 2, 6};
	
	/// <summary>
	/// Code of the purchase that ran out of coins. BuyCoins reads it to retry that purchase, and
	/// BuyCallback reads it to choose the fail screen's back target. Codes: 1 plant, 2 spec from
	/// shop, 3 spec in game, 4 super, 10 continue, 12 full plant. BuyCoin sets 5, 6, 7 and 11 for
	/// store items, and 0 means a plain coin purchase.
	/// </summary>
	public static int notEnoughtGroup = 0;
	/// <summary>
	/// Argument of the pending purchase, passed back unchanged when BuyCoins retries it;
	/// BuyAditionalLife stores 0.
	/// </summary>
	public static int notEnoughtValue = 0;
	
	/// <summary>
	/// Raises one entity straight to level 2, charging for every level still missing, then fills
	/// and shows the discount success screen; returns whether the coins were spent.
	/// </summary>
	public static bool BuyFullPlant(int value) {
		// Current level of the entity; the price loop and the switch below treat 0 and 1 as levels
		// still to be bought.
		int idx = Upgrade.GetValue((UPGRADE_ENTITY)value);
		
		Dictionary<string, string> flurryParams = new Dictionary<string, string>();
		// Each analytics key carries the entity name only when it matches the current level, and
		// the other key gets "0"; at idx 2 both are "0".
		flurryParams.Add("lvl 0",  idx == 0 ? ((UPGRADE_ENTITY)value).ToString() : "0");
		flurryParams.Add("lvl 1",  idx == 1 ? ((UPGRADE_ENTITY)value).ToString() : "0");
		
		FlurryBinding.LogEvent("Temporary_ench_ClickToBuy", flurryParams);
		
		int price = 0;
		// Sums the price of each remaining level from the eight-wide PRICE_PLANT table. Example:
		// value 3 at idx 0 adds entries 3 and 11, and at idx 1 only entry 11; at idx 2 the loop
		// never runs and price stays 0.
		for (int i = idx; i <= 1; i++) {
			price += CONST.PRICE_PLANT[8 * i + value];
		}
		
		if (Upgrade.SpendCoins(price)) {
			FlurryBinding.LogEvent("Temporary_ench_Bought", flurryParams);
			// The level is set to 2 directly rather than incremented, so one purchase grants both
			// missing levels.
			Upgrade.SetValue((UPGRADE_ENTITY)value, 2);
			((InterfaceAPvDZ)InputManager.Interface).AfterUpgrade();
			
			DiscountMB discount = ((InterfaceAPvDZ)InputManager.Interface).discount;
			// All ten discount widgets are hidden first, so only those the switch re-enables stay
			// visible; at idx 2 the switch matches no case and none are shown again.
			discount.onePlant[0].gameObject.SetActive(false);
			discount.leftPlant[0].gameObject.SetActive(false);
			discount.rightPlant[0].gameObject.SetActive(false);
			discount.powerUp[0].gameObject.SetActive(false);
			discount.coin[0].gameObject.SetActive(false);
			discount.onePlantSuccess[0].gameObject.SetActive(false);
			discount.leftPlantSuccess[0].gameObject.SetActive(false);
			discount.rightPlantSuccess[0].gameObject.SetActive(false);
			discount.powerUpSuccess[0].gameObject.SetActive(false);
			discount.coinSuccess[0].gameObject.SetActive(false);
			
			discount.success.action = IF_ACTION.BUY_NO_ADS;
			discount.success.value = 1;
			discount.success.menuID = IF_MENU_ID.SCREEN_LEVELS;
			
			switch (idx) {
			// One level was left: a single plant icon framed with level index 2.
			case 1:
				discount.onePlant[0].gameObject.SetActive(true);
				discount.onePlant[0].SetIndex(2);
				discount.onePlant[1].SetIndex(_plantOrder[value]);
				discount.onePlant[2].SetIndex(2);
				
				discount.onePlantSuccess[0].gameObject.SetActive(true);
				discount.onePlantSuccess[0].SetIndex(2);
				discount.onePlantSuccess[1].SetIndex(_plantOrder[value]);
				discount.onePlantSuccess[2].SetIndex(2);
				
				discount.caption.SetText(LocalizedTexts.values[(int)TEXT_ID.LABORATORY].values[(int)Localization_APvDZ.language]);
				
				discount.buy.value = 11;
				break;
			// Two levels were bought: the left icon shows level 1 and the right icon level 2 for
			// the same plant.
			case 0:
				discount.leftPlant[0].gameObject.SetActive(true);
				discount.leftPlant[0].SetIndex(1);
				discount.leftPlant[1].SetIndex(_plantOrder[value]);
				discount.leftPlant[2].SetIndex(1);
				
				discount.rightPlant[0].gameObject.SetActive(true);
				discount.rightPlant[0].SetIndex(2);
				discount.rightPlant[1].SetIndex(_plantOrder[value]);
				discount.rightPlant[2].SetIndex(2);
				
				discount.leftPlantSuccess[0].gameObject.SetActive(true);
				discount.leftPlantSuccess[0].SetIndex(1);
				discount.leftPlantSuccess[1].SetIndex(_plantOrder[value]);
				discount.leftPlantSuccess[2].SetIndex(1);
				
				discount.rightPlantSuccess[0].gameObject.SetActive(true);
				discount.rightPlantSuccess[0].SetIndex(2);
				discount.rightPlantSuccess[1].SetIndex(_plantOrder[value]);
				discount.rightPlantSuccess[2].SetIndex(2);
				
				discount.caption.SetText(LocalizedTexts.values[(int)TEXT_ID.LABORATORY].values[(int)Localization_APvDZ.language]);
				
				discount.buy.value = 12;
				break;
			}
			
			IF_Menu.Activate(IF_MENU_ID.SCREEN_SUCCESS, true);
			
			InputManager.Interface.ClickSound(1);
			return true;
		} else {
			// Records the pending full-plant purchase so BuyCoins can retry BuyFullPlant with the
			// same value after coins arrive.
			notEnoughtGroup = 12;
			notEnoughtValue = value;
			
			IF_Menu.Activate(IF_MENU_ID.SCREEN_NOT_ENOUGH, true);
			if (APvDZ_Platform.isShopCoins) {
				// The localized message must split into at least four lines, since texts[0] to
				// texts[3] are joined around the two numbers below.
				string[] texts = LocalizedTexts.values[(int)TEXT_ID.NOT_ENOUGH_TEXT].values[(int)Localization_APvDZ.language].Split(new char[] {'\n'});
			
				// Shortfall in coins; for example, price 500 with 320 coins owned gives 180.
				int needCoins = price - Upgrade.GetCoins();
			
				((InterfaceAPvDZ)InputManager.Interface).notEnoughBuy.action = IF_ACTION.BUY_NOT_ENOUGH;
			
				// Walks packs 4 down to 0 and overwrites the button and text for every pack whose
				// amount covers the shortfall, so the lowest covering index is what ends up shown.
				// ShopStat.NotEnough runs once per covering pack. If no pack covers the shortfall,
				// the button value and text keep their previous contents.
				for (int i = 4; i >= 0; i--) {
					if (needCoins <= CONST.PRICE_COINS[i]) {
						((InterfaceAPvDZ)InputManager.Interface).notEnoughBuy.value = i;
						ShopStat.NotEnough((STAT_COIN)i);
						((InterfaceAPvDZ)InputManager.Interface).notEnoughText.SetText(texts[0] + needCoins + texts[1] + "\n" + texts[2] + CONST.PRICE_COINS[i] + texts[3]);
					}
				}
			}
			((InterfaceAPvDZ)InputManager.Interface).notEnoughClose.menuID = IF_MENU_ID.SCREEN_DISCOUNT;
			((InterfaceAPvDZ)InputManager.Interface).notEnoughClose.value = -1;
			return false;
		}
	}
	
	/// <summary>
	/// Buys the next single level of an entity at the price for its current level; click marks a
	/// user tap for analytics.
	/// </summary>
	public static bool BuyPlant(int value, bool click = false) {
		int idx = Upgrade.GetValue((UPGRADE_ENTITY)value);
		
		// The price row is the current level: value 3 at idx 1 reads PRICE_PLANT[11].
		int price = CONST.PRICE_PLANT[idx * 8 + value];
		int itemIndex = _plantOrder[value];
		// The stat item and the shop item both start at itemIndex * 2. The stat adds idx, while
		// the shop item adds at most 1. Example: value 2 at idx 1 gives itemIndex 5, and both
		// become 11.
		ShopStat.Start(STAT_START.SHOP_1_2, (STAT_ITEM)(itemIndex * 2 + idx));
		
		int shopItem = itemIndex * 2;
		if (idx > 0) {
			shopItem++;
		}
		// The tap analytics and the ShopStat start above are recorded before the coin check, so
		// failed attempts are counted too.
		if (click) {
			ApplicationStatistics.ClickBuyUpgrade(((SHOP_ITEM)shopItem).ToString());
		}
		
		if (Upgrade.SpendCoins(price)) {
			ShopStat.BuyOK();
			ApplicationStatistics.BoughtUpgrade(((SHOP_ITEM)shopItem).ToString());
			
			// The new level is stored and also drives the level icons in success slots 0 and 6
			// below.
			idx += 1;
			Upgrade.SetValue((UPGRADE_ENTITY)value, idx);
			
			((InterfaceAPvDZ)InputManager.Interface).AfterUpgrade();
			
			IF_Menu.Activate(IF_MENU_ID.SCREEN_SHOP_SUCCESS, true);
			((InterfaceAPvDZ)InputManager.Interface).successBack.menuID = IF_MENU_ID.SCREEN_SHOP;
			
			// The shop description must split into at least two lines; these fill the two headline
			// texts, and the price text comes from the same ShopDesc entry.
			string[] texts = ShopDesc.list[shopItem].description[(int)Localization_APvDZ.language].Split(new char[] {'\n'});
			((InterfaceAPvDZ)InputManager.Interface).successText[0].SetText(texts[0]);
			((InterfaceAPvDZ)InputManager.Interface).successText[1].SetText(texts[1]);
			((InterfaceAPvDZ)InputManager.Interface).successText[2].SetText(ShopDesc.list[shopItem].price);
			
			((InterfaceAPvDZ)InputManager.Interface).successIcon[0].SetIndex(idx);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[6].SetIndex(idx);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[1].SetIndex(itemIndex);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[2].SetIndex(10);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[3].SetIndex(6);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[4].SetIndex(0);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[5].SetIndex(2);
			InputManager.Interface.ClickSound(1);
			return true;
		} else {
			// Group 1 makes BuyCoins call BuyPlant again with this value once coins arrive.
			notEnoughtGroup = 1;
			notEnoughtValue = value;
			
			IF_Menu.Activate(IF_MENU_ID.SCREEN_NOT_ENOUGH, true);
			ApplicationStatistics.OpenNotEnought("UpgradePlant_" + ((SHOP_ITEM)shopItem).ToString());
			if (APvDZ_Platform.isShopCoins) {
				string[] texts = LocalizedTexts.values[(int)TEXT_ID.NOT_ENOUGH_TEXT].values[(int)Localization_APvDZ.language].Split(new char[] {'\n'});
				
				int needCoins = price - Upgrade.GetCoins();
				
				((InterfaceAPvDZ)InputManager.Interface).notEnoughBuy.action = IF_ACTION.BUY_NOT_ENOUGH;
				
				for (int i = 4; i >= 0; i--) {
					if (needCoins <= CONST.PRICE_COINS[i]) {
						((InterfaceAPvDZ)InputManager.Interface).notEnoughBuy.value = i;
						ShopStat.NotEnough((STAT_COIN)i);
						((InterfaceAPvDZ)InputManager.Interface).notEnoughText.SetText(texts[0] + needCoins + texts[1] + "\n" + texts[2] + CONST.PRICE_COINS[i] + texts[3]);
					}
				}
			}
			((InterfaceAPvDZ)InputManager.Interface).notEnoughClose.menuID = IF_MENU_ID.SCREEN_SHOP;
			((InterfaceAPvDZ)InputManager.Interface).notEnoughClose.value = -1;
			((InterfaceAPvDZ)InputManager.Interface).ChangeBack(false);
			return false;
		}
	}
	
	/// <summary>
	/// Buys one of two super upgrades priced in the eighth column of PRICE_PLANT: value 0 reads
	/// entry 7 and value 1 reads entry 15.
	/// </summary>
	public static bool BuySuper(int value, bool click = false) {
		int price = CONST.PRICE_PLANT[8 * value + 7];
		// Stats use items 21 and up, and analytics names come from SHOP_ITEM, offset from
		// UPGRADE_ALL by value.
		ShopStat.Start(STAT_START.SHOP_1_2, (STAT_ITEM)(21 + value));
		if (click) {
			ApplicationStatistics.ClickBuyUpgrade(((SHOP_ITEM)((int)SHOP_ITEM.UPGRADE_ALL + value)).ToString());
		}
		
		if (Upgrade.SpendCoins(price)) {
			ShopStat.BuyOK();
			ApplicationStatistics.BoughtUpgrade(((SHOP_ITEM)((int)SHOP_ITEM.UPGRADE_ALL + value)).ToString());
			// Value 0 sets all seven entities 0 to 6 to level 2; any other value adds damage
			// instead.
			if (value == 0) {
				for (int i = 0; i < 7; i++) {
					Upgrade.SetValue((UPGRADE_ENTITY)i, 2);
				}
			} else {
				Upgrade.AddDamage();
			}
			((InterfaceAPvDZ)InputManager.Interface).AfterUpgrade();
			
			IF_Menu.Activate(IF_MENU_ID.SCREEN_SHOP_SUCCESS, true);
			((InterfaceAPvDZ)InputManager.Interface).successBack.menuID = IF_MENU_ID.SCREEN_SHOP;
			
			string[] texts = ShopDesc.list[(int)SHOP_ITEM.UPGRADE_ALL + value].description[(int)Localization_APvDZ.language].Split(new char[] {'\n'});
			((InterfaceAPvDZ)InputManager.Interface).successText[0].SetText(texts[0]);
			((InterfaceAPvDZ)InputManager.Interface).successText[1].SetText(texts[1]);
			((InterfaceAPvDZ)InputManager.Interface).successText[2].SetText(ShopDesc.list[(int)SHOP_ITEM.UPGRADE_ALL + value].price);
			
			((InterfaceAPvDZ)InputManager.Interface).successIcon[0].SetIndex(3);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[6].SetIndex(3);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[1].SetIndex(7);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[2].SetIndex(10);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[3].SetIndex(6);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[4].SetIndex(0);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[5].SetIndex(value);
			InputManager.Interface.ClickSound(1);
			return true;
		} else {
			// Group 4 makes BuyCoins retry BuySuper with this value.
			notEnoughtGroup = 4;
			notEnoughtValue = value;
			
			IF_Menu.Activate(IF_MENU_ID.SCREEN_NOT_ENOUGH, true);
			ApplicationStatistics.OpenNotEnought("BuySuper_" + ((SHOP_ITEM)((int)SHOP_ITEM.UPGRADE_ALL + value)).ToString());
			if (APvDZ_Platform.isShopCoins) {
				string[] texts = LocalizedTexts.values[(int)TEXT_ID.NOT_ENOUGH_TEXT].values[(int)Localization_APvDZ.language].Split(new char[] {'\n'});
				
				int needCoins = price - Upgrade.GetCoins();
				
				((InterfaceAPvDZ)InputManager.Interface).notEnoughBuy.action = IF_ACTION.BUY_NOT_ENOUGH;
				
				for (int i = 4; i >= 0; i--) {
					if (needCoins <= CONST.PRICE_COINS[i]) {
						((InterfaceAPvDZ)InputManager.Interface).notEnoughBuy.value = i;
						ShopStat.NotEnough((STAT_COIN)i);
						((InterfaceAPvDZ)InputManager.Interface).notEnoughText.SetText(texts[0] + needCoins + texts[1] + "\n" + texts[2] + CONST.PRICE_COINS[i] + texts[3]);
					}
				}
			}
			((InterfaceAPvDZ)InputManager.Interface).notEnoughClose.menuID = IF_MENU_ID.SCREEN_SHOP;
			((InterfaceAPvDZ)InputManager.Interface).notEnoughClose.value = -1;
			return false;
		}
	}
	
	/// <summary>
	/// Analytics names for spec values 0 to 6; values 7 and 8 have no entry, which is why BuySpec
	/// checks value &lt; 7 before logging.
	/// </summary>
	private static readonly string[] SPEC_NAMES = new string[] {"First_Aid", "First_Aid_3", "Untouchable", "Untouchable_3", "Airstrike", "Airstrike_3", "Sale"};
	
	/// <summary>
	/// Buys a spec with fromShop false and, if that succeeds, unpauses and uses it at once. value /
	/// 2 picks the effect: 0 or 1 uses slot 2 to restore health, 2 or 3 uses slot 1 to slow
	/// enemies, and 4 or 5 uses slot 0 for annihilation. Values 6 and up match no case and only
	/// buy.
	/// </summary>
	public static bool BuyNeedSpec(int value, bool fromShop, IF_MENU_ID menuBack = (IF_MENU_ID)(-1), bool click = false) {
		if (!BuySpec(value, false, menuBack, click)) {
			return false;
		}
		GameLogic.UnPause();
		switch (value / 2) {
		case 0:
			// Points are added only if UseSpec succeeds: the count returned by RestoreHealth times
			// FIRST_AID_POINTS.
			if (Upgrade.UseSpec(2)) {
				GameLogic.AddPoints(Fertilizer.RestoreHealth() * CONST.FIRST_AID_POINTS, "RESTORE HEALTH");
			}
			break;
		case 1:
			if (Upgrade.UseSpec(1)) {
				GameLogic.AddPoints(BaseEnemy.SlowdownAll() * CONST.SLOWDOWN_POINTS, "SLOWDOWN ENEMIES");
				GameLogic.TakeBonus(BONUS_TYPE.FROZE);
				Enemies.Untouchable();
			}
			break;
		case 2:
			if (Upgrade.UseSpec(0)) {
				GameLogic.Annihilation();
			}
			break;
		}
		((InterfaceAPvDZ)InputManager.Interface).AfterUpgrade();
		return true;
	}
	
	/// <summary>
	/// Spends coins on spec value 0 to 8: values 0 to 5 add to one slot, 6 adds to all three, 7
	/// restores lives, and 8 unlocks the next location. fromShop selects the stat source, the
	/// analytics label, whether a success popup appears, and where the back buttons return.
	/// </summary>
	public static bool BuySpec(int value, bool fromShop, IF_MENU_ID menuBack = (IF_MENU_ID)(-1), bool click = false) {
		ShopStat.Start(fromShop ? STAT_START.SHOP_1_2 : STAT_START.NOT_ENOUGTH, (STAT_ITEM)(14 + value));
		// PRICE_SPEC is indexed by value directly, so value must be within that array; stats use
		// item 14 + value.
		int price = CONST.PRICE_SPEC[value];
		if (click) {
			if (value < 7) {
				ApplicationStatistics.ClickBuyBonus(SPEC_NAMES[value], fromShop ? "Shop" : "NotEnough");
			}
		}
		
		if (Upgrade.SpendCoins(price)) {
			ShopStat.BuyOK();
			if (value < 7) {
				ApplicationStatistics.BoughtBonus(SPEC_NAMES[value], fromShop ? "Shop" : "NotEnough");
			}
			
			// value / 2 picks the slot (0 and 1 give slot 2, 2 and 3 give slot 1, 4 and 5 give
			// slot 0), and odd values add 3 instead of 1; value 6 adds 5 to every slot.
			switch (value) {
			case 0:
				Upgrade.AddSpec(2, 1);
				break;
			case 1:
				Upgrade.AddSpec(2, 3);
				break;
			case 2:
				Upgrade.AddSpec(1, 1);
				break;
			case 3:
				Upgrade.AddSpec(1, 3);
				break;
			case 4:
				Upgrade.AddSpec(0, 1);
				break;
			case 5:
				Upgrade.AddSpec(0, 3);
				break;
			case 6:
				Upgrade.AddSpec(0, 5);
				Upgrade.AddSpec(1, 5);
				Upgrade.AddSpec(2, 5);
				break;
			case 7:
				Upgrade.SetMaxLifes();
				break;
			case 8:
				// needMove is set before the levels screen is activated and the newly unlocked
				// location is opened in it.
				LocationsContainer.needMove = true;
				IF_Menu.Activate(IF_MENU_ID.SCREEN_LEVELS, false);
				((InterfaceAPvDZ)InputManager.Interface).locationsContainer.OpenLocation(Upgrade.UnlockNextLocation(false), true);
				break;
			}
			
			// Values 7 and 8 return here without the success popup; only value 8 refreshes through
			// AfterUpgrade.
			if (value == 8) {
				((InterfaceAPvDZ)InputManager.Interface).AfterUpgrade();
				InputManager.Interface.ClickSound(1);
				return true;
			} else if (value == 7) {
				// When a click handler is registered, a back click and then a restart click are
				// sent to it.
				if (IF_Interface.Click != null) {
					IF_Interface.Click(IF_ACTION.MENU_BACK, -1);
					IF_Interface.Click(IF_ACTION.RESTART, -1);
				}
				InputManager.Interface.ClickSound(1);
				return true;
			}
			
			// Only purchases from the shop show the success popup. Its third icon index is value /
			// 2 * 3 + value % 2, so value 3 gives 4 and value 4 gives 6.
			if (fromShop) {
				IF_Menu.Activate(IF_MENU_ID.SCREEN_SHOP_SUCCESS, true);
				((InterfaceAPvDZ)InputManager.Interface).successBack.menuID = IF_MENU_ID.SCREEN_INSTRUCTION;
				
				string[] texts = ShopDesc.list[value + 14].description[(int)Localization_APvDZ.language].Split(new char[] {'\n'});
				((InterfaceAPvDZ)InputManager.Interface).successText[0].SetText(texts[0]);
				((InterfaceAPvDZ)InputManager.Interface).successText[1].SetText(texts[1]);
				((InterfaceAPvDZ)InputManager.Interface).successText[2].SetText(ShopDesc.list[value + 14].price);
				
				((InterfaceAPvDZ)InputManager.Interface).successIcon[0].SetIndex(3);
				((InterfaceAPvDZ)InputManager.Interface).successIcon[6].SetIndex(3);
				((InterfaceAPvDZ)InputManager.Interface).successIcon[1].SetIndex(7);
				((InterfaceAPvDZ)InputManager.Interface).successIcon[2].SetIndex(value / 2 * 3 + value % 2);
				((InterfaceAPvDZ)InputManager.Interface).successIcon[3].SetIndex(6);
				((InterfaceAPvDZ)InputManager.Interface).successIcon[4].SetIndex(0);
				((InterfaceAPvDZ)InputManager.Interface).successIcon[5].SetIndex(2);
			}
			
			((InterfaceAPvDZ)InputManager.Interface).AfterUpgrade();
			InputManager.Interface.ClickSound(1);
			return true;
		} else {
			// Group 2 is retried in BuyCoins through BuySpec with fromShop true; group 3 falls to
			// BuyCoins' last branch, which retries through BuyNeedSpec.
			notEnoughtGroup = fromShop ? 2 : 3;
			notEnoughtValue = value;
			
			IF_Menu.Activate(IF_MENU_ID.SCREEN_NOT_ENOUGH, true);
			ApplicationStatistics.OpenNotEnought("BuySpec_" + ((SHOP_ITEM)(value + 14)).ToString());
			if (APvDZ_Platform.isShopCoins) {
				string[] texts = LocalizedTexts.values[(int)TEXT_ID.NOT_ENOUGH_TEXT].values[(int)Localization_APvDZ.language].Split(new char[] {'\n'});
				
				int needCoins = CONST.PRICE_SPEC[value] - Upgrade.GetCoins();
				
				((InterfaceAPvDZ)InputManager.Interface).notEnoughBuy.action = IF_ACTION.BUY_NOT_ENOUGH;
				
				for (int i = 4; i >= 0; i--) {
					if (needCoins <= CONST.PRICE_COINS[i]) {
						((InterfaceAPvDZ)InputManager.Interface).notEnoughBuy.value = i;
						ShopStat.NotEnough((STAT_COIN)i);
						((InterfaceAPvDZ)InputManager.Interface).notEnoughText.SetText(texts[0] + needCoins + texts[1] + "\n" + texts[2] + CONST.PRICE_COINS[i] + texts[3]);
					}
				}
			}
			((InterfaceAPvDZ)InputManager.Interface).notEnoughClose.menuID = fromShop ? IF_MENU_ID.SCREEN_INSTRUCTION : IF_MENU_ID.SCREEN_INTERFACE;
			// For values 7 and 8, both failBack and the not-enough close button go to menuBack, or
			// to the levels screen when menuBack is left at its default of -1.
			if (value == 7 || value == 8) {
				((InterfaceAPvDZ)InputManager.Interface).failBack.action = (IF_ACTION)(-1);
				((InterfaceAPvDZ)InputManager.Interface).failBack.value = 0;
				((InterfaceAPvDZ)InputManager.Interface).failBack.menuID = ((InterfaceAPvDZ)InputManager.Interface).notEnoughClose.menuID = (int)menuBack == -1 ? IF_MENU_ID.SCREEN_LEVELS : menuBack;
			}
			((InterfaceAPvDZ)InputManager.Interface).notEnoughClose.value = fromShop ? -1 : 3;
			((InterfaceAPvDZ)InputManager.Interface).ChangeBack(!fromShop);
			return false;
		}
	}

	/// <summary>
	/// Spends ADDITIONAL_LIFE_PRICE to continue after game over. On failure it pauses, records
	/// group 10, and sets the not-enough close button to the in-game interface with value 500.
	/// </summary>
	public static void BuyAditionalLife()
	{
		ApplicationStatistics.ClickBuyContinue(GameLogic.levelLocationNumber);
		if (Upgrade.SpendCoins(CONST.ADDITIONAL_LIFE_PRICE))
		{
			ApplicationStatistics.BoughtContinue("Shop", GameLogic.levelLocationNumber);
			GameLogic.UnPause();
			GameLogic.ContinueAfterGameOver();
			IF_Menu.Activate(IF_MENU_ID.SCREEN_INTERFACE);
		}
		else
		{
			Debug.Log("No money");
			// The game stays paused while the not-enough screen is open; if coins are later bought
			// for group 10, BuyCoins unpauses and continues the game.
			GameLogic.Pause();
			notEnoughtGroup = 10;
			notEnoughtValue = 0;
			IF_Menu.Activate(IF_MENU_ID.SCREEN_NOT_ENOUGH, true);
			ApplicationStatistics.OpenNotEnought("BuyAditionalLife");
			if (APvDZ_Platform.isShopCoins) {
				string[] texts = LocalizedTexts.values[(int)TEXT_ID.NOT_ENOUGH_TEXT].values[(int)Localization_APvDZ.language].Split(new char[] {'\n'});
				
				int needCoins = CONST.ADDITIONAL_LIFE_PRICE - Upgrade.GetCoins();
				
				((InterfaceAPvDZ)InputManager.Interface).notEnoughBuy.action = IF_ACTION.BUY_NOT_ENOUGH;
				
				for (int i = 4; i >= 0; i--) {
					if (needCoins <= CONST.PRICE_COINS[i]) {
						((InterfaceAPvDZ)InputManager.Interface).notEnoughBuy.value = i;
						ShopStat.NotEnough((STAT_COIN)i);
						((InterfaceAPvDZ)InputManager.Interface).notEnoughText.SetText(texts[0] + needCoins + texts[1] + "\n" + texts[2] + CONST.PRICE_COINS[i] + texts[3]);
					}
				}
			}
			((InterfaceAPvDZ)InputManager.Interface).notEnoughClose.menuID = IF_MENU_ID.SCREEN_INTERFACE;
			((InterfaceAPvDZ)InputManager.Interface).notEnoughClose.value = 500;
			((InterfaceAPvDZ)InputManager.Interface).ChangeBack(false);
		}
	}

	/// <summary>
	/// Entry point for coin-shop buttons. Negative values are free actions that each need network
	/// reachability: -1 opens the offer wall, -2 checks a like, and -3 checks a follow. Other
	/// values start a store purchase whose result goes to BuyCallback.
	/// </summary>
	public static void BuyCoin(int value, bool click = false)
	{
		if (value == -1)
		{
			// Offers
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				IF_Menu.Activate(IF_MENU_ID.SCREEN_NO_INTERNET, true);
			}
			else
			{
				// The offer-wall result arrives in a callback, and only a failure opens the error
				// screen.
				TapjoyOffers.Instance.ShowOffers(delegate(bool result)
					{
						Debug.Log("Tapjoy ShowOffers " + (result ? "SUCCESS" : "FAILED"));
						if (!result)
						{
							IF_Menu.Activate(IF_MENU_ID.SCREEN_OPEN_OFFERS_FAIL, true);
						}
					});
			}
			ApplicationStatistics.OpenOfferWall();
			return;
		}

		if (value == -2)
		{
			// Like
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				IF_Menu.Activate(IF_MENU_ID.SCREEN_NO_INTERNET, true);
			}
			else
			{
				IF_Menu.Activate(IF_MENU_ID.SCREEN_ICON_LOADING, true);
				// Scores and avatars are requested first, and the like is checked only if that
				// succeeds; either way the coin shop is reopened.
				RequestsServer.Instance.GetScoresAndAvatars(true, false, delegate(bool success)
					{
						if (!success)
						{
							IF_Menu.Activate(IF_MENU_ID.SCREEN_SHOP_COINS, false);
						}
						else
						{
							SocialIntegrationBinding.CheckFacebookLike(delegate(bool result)
								{
									Debug.Log("Like " + (result ? "SUCCESS" : "FAILED"));
									IF_Menu.Activate(IF_MENU_ID.SCREEN_SHOP_COINS, false);
									// The PlayerPrefs key makes the 400-coin reward one-time: a
									// later successful check finds the key and adds nothing.
									if (result && !PlayerPrefs.HasKey("apvdz_fb_like"))
									{
										PlayerPrefs.SetInt("apvdz_fb_like", 1);
										Upgrade.AddCoins(400);
									}
								});
						}
					});
			}
			return;
		}

		if (value == -3)
		{
			// Follow
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				IF_Menu.Activate(IF_MENU_ID.SCREEN_NO_INTERNET, true);
			}
			else
			{
				IF_Menu.Activate(IF_MENU_ID.SCREEN_ICON_LOADING, true);
				SocialIntegrationBinding.CheckTwitterFollow(delegate(bool result)
					{
						Debug.Log("Follow " + (result ? "SUCCESS" : "FAILED"));
						IF_Menu.Activate(IF_MENU_ID.SCREEN_SHOP_COINS, false);
						// Same one-time guard as the like reward, with its own key.
						if (result && !PlayerPrefs.HasKey("apvdz_tw_follow"))
						{
							PlayerPrefs.SetInt("apvdz_tw_follow", 1);
							Upgrade.AddCoins(400);
						}
					});
			}
			return;
		}
		
		// The analytics label is NotEnough when the not-enough popup is on top, otherwise Shop.
		ApplicationStatistics.ClickBuyCoins(((APvDZ_ITEM)value).ToString(), IF_Menu.activePopup != null && IF_Menu.activePopup.id == IF_MENU_ID.SCREEN_NOT_ENOUGH ? "NotEnough" : "Shop");
		ShopStat.TryBuy((STAT_COIN)value);
		// Outside the not-enough popup, the group is reset to 0 so a plain coin purchase does not
		// retry an older pending purchase. Inside the popup, the group set by the failed Buy
		// method is kept for BuyCoins.
		if (IF_Menu.activePopup == null || IF_Menu.activePopup.id != IF_MENU_ID.SCREEN_NOT_ENOUGH)
		{
			notEnoughtGroup = 0;
		}
		
		// Value 7 and values 8 to 10 overwrite the group with 5 and 7. If the item is already
		// owned, BuyCallback runs at once with success and no store request is made.
		if (value == 7) {
			notEnoughtGroup = 5;
			bool wasUpgrade = APvDZ_Purchase.WasUpgrade();
			Debug.Log("APvDZ_Purchase.WasUpgrade() = " + wasUpgrade);
			if (wasUpgrade) {
				BuyCallback(true, value);
				return;
			}
		} else if (value >= 8 && value <= 10) {
			notEnoughtGroup = 7;
			if (AM_Purchase.WasBought((APvDZ_ITEM)value)) {
				BuyCallback(true, value);
				return;
			}
		}
		
		// Groups 6 and 11 only choose the fail screen's back target in BuyCallback; BuyCoins
		// routes these values by value, not by group.
		if (value == 5 || value == 6) {
			notEnoughtGroup = 6;
		} else if (value >= 11 && value <= 17) {
			notEnoughtGroup = 11;
		}
		IF_Menu.Activate(IF_MENU_ID.SCREEN_ICON_LOADING, true);
		
		APvDZ_Purchase.BuyItem(((APvDZ_ITEM)value), BuyCallback);
	}
	
	public static void CloseNotEnough() {
		ShopStat.CloseNotEnough();
	}
	
	/// <summary>
	/// Restores an earlier purchase under the caller's group, then runs the normal BuyCallback path
	/// with the upgrade item as the value.
	/// </summary>
	public static void RestoreUpgrade(int notEnoughtGroup) {
		ShopLogic.notEnoughtGroup = notEnoughtGroup;
		IF_Menu.Activate(IF_MENU_ID.SCREEN_ICON_LOADING, true);
		APvDZ_Purchase.Restore(delegate(bool success) { BuyCallback(success, (int)APvDZ_ITEM.UPGRADE); });
	}
	
	/// <summary>
	/// Applies a completed store purchase. Values 7 to 10, 5 and 6, and 11 to 17 each show their
	/// own result and return early. Any other value adds PRICE_COINS[value] coins, then either
	/// shows the coin success popup or, by notEnoughtGroup, retries the pending purchase.
	/// </summary>
	public static void BuyCoins(int value) {
		if (value == 7 || (value >= 8 && value <= 10)) {
			// For 7 to 10, the success back button runs an action instead of opening a menu:
			// no-ads for 7 and sound for 8 to 10; only 7 calls Upgrade.Unlock.
			IF_Interface.menuID = IF_MENU_ID.SCREEN_MAIN_MENU;
			IF_Menu.Activate(IF_MENU_ID.SCREEN_SHOP_SUCCESS, true);
			
			((InterfaceAPvDZ)InputManager.Interface).successBack.menuID = (IF_MENU_ID)(-1);
			((InterfaceAPvDZ)InputManager.Interface).successBack.action = value == 7 ? IF_ACTION.BUY_NO_ADS : IF_ACTION.BUY_SOUND;
			if (value == 7) {
				((InterfaceAPvDZ)InputManager.Interface).successText[0].SetText(LocalizedTexts.values[(int)TEXT_ID.UPSELL].values[(int)Localization_APvDZ.language]);
				((InterfaceAPvDZ)InputManager.Interface).successText[1].SetText(LocalizedTexts.values[(int)TEXT_ID.ONE_TIME_SALE].values[(int)Localization_APvDZ.language]);
			} else {
				((InterfaceAPvDZ)InputManager.Interface).successText[0].SetText(LocalizedTexts.values[(int)TEXT_ID.UNLOCK].values[(int)Localization_APvDZ.language]);
				((InterfaceAPvDZ)InputManager.Interface).successText[1].SetText(LocalizedTexts.values[(int)TEXT_ID.PRESHOP_0].values[(int)Localization_APvDZ.language]);
			}
			((InterfaceAPvDZ)InputManager.Interface).successText[2].SetText(string.Empty);
			
			((InterfaceAPvDZ)InputManager.Interface).successIcon[0].SetIndex(3);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[6].SetIndex(3);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[1].SetIndex(7);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[2].SetIndex(value == 7 ? 11 : 12);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[3].SetIndex(6);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[4].SetIndex(1);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[5].SetIndex(2);
			
			if (value == 7) {
				Upgrade.Unlock();
			}
			return;
		}
		
		if (value == 5 || value == 6) {
			IF_Menu.Activate(IF_MENU_ID.SCREEN_SHOP_SUCCESS, true);
			((InterfaceAPvDZ)InputManager.Interface).successBack.menuID = IF_MENU_ID.SCREEN_SOCIAL;
			((InterfaceAPvDZ)InputManager.Interface).successBack.action = (IF_ACTION)(-1);
			((InterfaceAPvDZ)InputManager.Interface).successText[0].SetText(LocalizedTexts.values[(int)TEXT_ID.THANK_YOU].values[(int)Localization_APvDZ.language]);
			((InterfaceAPvDZ)InputManager.Interface).successText[1].SetText(LocalizedTexts.values[(int)TEXT_ID.SAY_THANKS].values[(int)Localization_APvDZ.language]);
			((InterfaceAPvDZ)InputManager.Interface).successText[2].SetText(string.Empty);
			
			((InterfaceAPvDZ)InputManager.Interface).successIcon[0].SetIndex(3);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[6].SetIndex(3);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[1].SetIndex(7);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[2].SetIndex(9);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[3].SetIndex(6);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[4].SetIndex(1);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[5].SetIndex(2);
			return;
		}
		
		// Values 11 to 17 pass the success on to the discount object.
		if (value >= 11 && value <= 17) {
			((InterfaceAPvDZ)InputManager.Interface).discount.Buy(true);
			return;
		}
		
		// Any value reaching this line indexes PRICE_COINS directly, so it must be within that
		// array.
		int coins = CONST.PRICE_COINS[value];
		Upgrade.AddCoins(coins);
		ApplicationStatistics.BoughtCoins(((APvDZ_ITEM)value).ToString(), notEnoughtGroup == 0 ? "Shop" : "NotEnough");
		
		if (notEnoughtGroup == 0) { // Покупка в магазине
			IF_Menu.Activate(IF_MENU_ID.SCREEN_SHOP_SUCCESS, true);
			((InterfaceAPvDZ)InputManager.Interface).successBack.menuID = IF_MENU_ID.SCREEN_SHOP_COINS;
			
			string[] texts = ShopDesc.list[(int)SHOP_ITEM.COINS_10 + value].description[(int)Localization_APvDZ.language].Split(new char[] {'\n'});
			((InterfaceAPvDZ)InputManager.Interface).successText[0].SetText(texts[0]);
			((InterfaceAPvDZ)InputManager.Interface).successText[1].SetText(texts[1]);
			((InterfaceAPvDZ)InputManager.Interface).successText[2].SetText(string.Empty);
			
			((InterfaceAPvDZ)InputManager.Interface).successIcon[0].SetIndex(3);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[6].SetIndex(3);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[1].SetIndex(7);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[2].SetIndex(10);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[3].SetIndex(value);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[4].SetIndex(1);
			((InterfaceAPvDZ)InputManager.Interface).successIcon[5].SetIndex(2);
		} else if (notEnoughtGroup == 1) { // Покупка апгрейда из NotEnought
			BuyPlant(notEnoughtValue);
		} else if (notEnoughtGroup == 12) {
			BuyFullPlant(notEnoughtValue);
		} else if (notEnoughtGroup == 2) { // Покупка специального оружия из магазина
			BuySpec(notEnoughtValue, true);
		} else if (notEnoughtGroup == 4) {
			BuySuper(notEnoughtValue);
		} else if (notEnoughtGroup == 10) {
			ApplicationStatistics.BoughtContinue("NotEnough", GameLogic.levelLocationNumber);
			GameLogic.UnPause();
			GameLogic.ContinueAfterGameOver();
			IF_Menu.Activate(IF_MENU_ID.SCREEN_INTERFACE);
		} else {
			// Group 3, and any code not matched above, ends here: the spec is bought with fromShop
			// false and used at once, then the in-game interface is shown.
			BuyNeedSpec(notEnoughtValue, false);
			IF_Menu.Activate(IF_MENU_ID.SCREEN_INTERFACE);
		}
		// Cleared after the retry so the next coin purchase is not treated as another retry.
		notEnoughtGroup = 0;
		((InterfaceAPvDZ)InputManager.Interface).ChangeBack(false);
	}
	
	/// <summary>
	/// Receives every store result. Success sets a PlayerPrefs flag, saves, and passes value to
	/// BuyCoins. Failure opens the market-fail screen and points its back button according to
	/// notEnoughtGroup. The group is cleared at the end in both cases, after BuyCoins has already
	/// read it.
	/// </summary>
	public static void BuyCallback(bool success, int value) {
		ShopStat.BuyResult(success);
		if (success) {
			PlayerPrefs.SetInt("apvdz_was_cheat", 1);
			PlayerPrefs.Save();
			BuyCoins(value);
		} else {
			IF_Menu.Activate(IF_MENU_ID.SCREEN_OPEN_MARKET_FAIL, true);
			
			((InterfaceAPvDZ)InputManager.Interface).failTexts[0].SetText(((InterfaceAPvDZ)InputManager.Interface).failTexts[0].text);
			((InterfaceAPvDZ)InputManager.Interface).failTexts[1].SetText(((InterfaceAPvDZ)InputManager.Interface).failTexts[1].text);
			
			((InterfaceAPvDZ)InputManager.Interface).failBack.popup = false;
			// Each branch sets failBack's menu, action and value; groups 7 and 11 also mark it as
			// a popup, because popup was reset to false just above.
			if (notEnoughtGroup == 0) {
				Debug.Log("<<CANCEL>> #7");
				((InterfaceAPvDZ)InputManager.Interface).failBack.menuID = IF_MENU_ID.SCREEN_SHOP_COINS;
				((InterfaceAPvDZ)InputManager.Interface).failBack.action = IF_ACTION.CHANGE_BACK_ACTION;
				((InterfaceAPvDZ)InputManager.Interface).failBack.value = -1;
			} else if (notEnoughtGroup == 1 || notEnoughtGroup == 4) { // Покупка апгрейда из NotEnought
				((InterfaceAPvDZ)InputManager.Interface).failBack.menuID = IF_MENU_ID.SCREEN_SHOP;
				((InterfaceAPvDZ)InputManager.Interface).failBack.action = (IF_ACTION)(-1);
				((InterfaceAPvDZ)InputManager.Interface).failBack.value = 0;
			} else if (notEnoughtGroup == 12) {
				((InterfaceAPvDZ)InputManager.Interface).failBack.menuID = IF_MENU_ID.SCREEN_DISCOUNT;
				((InterfaceAPvDZ)InputManager.Interface).failBack.action = (IF_ACTION)(-1);
				((InterfaceAPvDZ)InputManager.Interface).failBack.value = 0;
			} else if (notEnoughtGroup == 2) { // Покупка специального оружия из магазина
				// For values 7 and 8 nothing is written here, so failBack keeps the target set by
				// BuySpec's not-enough branch.
				if (notEnoughtValue < 7) {
					((InterfaceAPvDZ)InputManager.Interface).failBack.menuID = IF_MENU_ID.SCREEN_INSTRUCTION;
					((InterfaceAPvDZ)InputManager.Interface).failBack.action = (IF_ACTION)(-1);
					((InterfaceAPvDZ)InputManager.Interface).failBack.value = 0;
				}
			} else if (notEnoughtGroup == 5) {
				// If the sky-garden screen is active, the back button goes to holidays with a
				// restart action; from any other screen it goes to the main menu.
				if (IF_Menu.active.id != IF_MENU_ID.SCREEN_SKY_GARDEN) {
					((InterfaceAPvDZ)InputManager.Interface).failBack.menuID = IF_MENU_ID.SCREEN_MAIN_MENU;
					((InterfaceAPvDZ)InputManager.Interface).failBack.action = (IF_ACTION)(-1);
					((InterfaceAPvDZ)InputManager.Interface).failBack.value = 0;
				} else {
					((InterfaceAPvDZ)InputManager.Interface).failBack.menuID = IF_MENU_ID.SCREEN_HOLIDAYS;
					((InterfaceAPvDZ)InputManager.Interface).failBack.action = IF_ACTION.RESTART;
					((InterfaceAPvDZ)InputManager.Interface).failBack.value = 1;
				}
			} else if (notEnoughtGroup == 6) {
				((InterfaceAPvDZ)InputManager.Interface).failBack.menuID = IF_MENU_ID.SCREEN_SOCIAL;
				((InterfaceAPvDZ)InputManager.Interface).failBack.action = (IF_ACTION)(-1);
				((InterfaceAPvDZ)InputManager.Interface).failBack.value = 0;
			} else if (notEnoughtGroup == 7) {
				((InterfaceAPvDZ)InputManager.Interface).failBack.menuID = IF_MENU_ID.SCREEN_GARDEN_TEARS;
				((InterfaceAPvDZ)InputManager.Interface).failBack.action = (IF_ACTION)(-1);
				((InterfaceAPvDZ)InputManager.Interface).failBack.value = 0;
				((InterfaceAPvDZ)InputManager.Interface).failBack.popup = true;
			} else if (notEnoughtGroup == 10) {
				((InterfaceAPvDZ)InputManager.Interface).failBack.menuID = IF_MENU_ID.SCREEN_INTERFACE;
				((InterfaceAPvDZ)InputManager.Interface).failBack.action = IF_ACTION.RESUME;
				((InterfaceAPvDZ)InputManager.Interface).failBack.value = 2;
			} else if (notEnoughtGroup == 11) {
				((InterfaceAPvDZ)InputManager.Interface).failBack.menuID = IF_MENU_ID.SCREEN_CONFIRM;
				((InterfaceAPvDZ)InputManager.Interface).failBack.action = (IF_ACTION)(-1);
				((InterfaceAPvDZ)InputManager.Interface).failBack.value = 0;
				((InterfaceAPvDZ)InputManager.Interface).failBack.popup = true;
				((InterfaceAPvDZ)InputManager.Interface).discount.Buy(false);
			} else {
				((InterfaceAPvDZ)InputManager.Interface).failBack.menuID = IF_MENU_ID.SCREEN_INTERFACE;
				((InterfaceAPvDZ)InputManager.Interface).failBack.action = IF_ACTION.RESUME;
				((InterfaceAPvDZ)InputManager.Interface).failBack.value = 1;
			}
		}
		notEnoughtGroup = 0;
	}
}
