/*
 * Fills the shop's sales tab each time it is enabled and stacks its visible slots vertically.
 * OnEnable walks the slots array: the first three slots show fixed items read from ShopDesc, and
 * each later slot is filled from the Discount.list entry three positions back, with Setup drawing
 * the plant, coin or powerup entries inside it. Each slot is then shown or hidden, and Foldout
 * stacks the active slots and sizes the scroll content to fit them.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopSalesTab : MonoBehaviour
{
    /// <summary>
    /// Slots from index 3 on must be ShopPlantsSlot components, since OnEnable casts them with as
    /// and uses the result without a null check.
    /// </summary>
    public ShopPowerupsSlot[] slots;

    public Sprite[] backSprites;
    public Sprite[] backIconSprites;
    public Sprite[] frontIconSprites;
    public Sprite[] powerupsSprites;
    public Sprite[] coinsSprites;

    public Sprite[] backPlantIconSprites;
    public Sprite[] frontPlantIconSprites;
    public Sprite[] plantIconSprites;

    public RectTransform content;
    public Sprite[] foldoutSprites;

    /// <summary>
    /// Index picked through Foldout, or -1 for none.
    /// </summary>
    private int _selectedSlot = -1;

    public static UPGRADE_ENTITY[] adapter = new UPGRADE_ENTITY[] {UPGRADE_ENTITY.SUNFLOWER, UPGRADE_ENTITY.TOMATO, UPGRADE_ENTITY.PUMPKIN, UPGRADE_ENTITY.PEAS, UPGRADE_ENTITY.CUCUMBER, UPGRADE_ENTITY.CORN, UPGRADE_ENTITY.PEPPER};

    /// <summary>
    /// Draws one entry of a plant slot; entry index owns the four icons from index * 4 (entry 1
    /// uses icons 4 to 7), where icon 0 is a single coin or powerup image and icons 1 to 3 are the
    /// back, plant and front layers. A plantIndex of 0 or more shows the layers, with plantValue
    /// choosing back and front, and hides the single icon; a negative one does the reverse.
    /// </summary>
    void Setup(ShopPlantsSlot plantsSlot, int index, int coinIndex, int powerupIndex, int plantIndex, int plantValue, string description = null)
    {
        if (plantIndex >= 0)
        {
            plantsSlot.icons[1 + index * 4].sprite = backPlantIconSprites[plantValue];
            plantsSlot.icons[2 + index * 4].sprite = plantIconSprites[plantIndex];
            plantsSlot.icons[3 + index * 4].sprite = frontPlantIconSprites[plantValue];
            plantsSlot.icons[1 + index * 4].gameObject.SetActive(true);
            plantsSlot.icons[0 + index * 4].gameObject.SetActive(false);
        } else
        {
            plantsSlot.icons[1 + index * 4].gameObject.SetActive(false);
            plantsSlot.icons[0 + index * 4].gameObject.SetActive(true);
        }

        // Both lines write the single icon, so a powerup index overrides a coin index.
        if (coinIndex >= 0) plantsSlot.icons[0 + index * 4].sprite = coinsSprites[coinIndex];
        if (powerupIndex >= 0) plantsSlot.icons[0 + index * 4].sprite = powerupsSprites[powerupIndex];
        // A null or empty text leaves this entry's description as it was.
        if (!string.IsNullOrEmpty(description)) plantsSlot.description[index].text = description.Replace("\n", " ");
    }

    public void OnEnable()
    {
        for (int i = 0; i < slots.Length; i++)
        {
            ShopPowerupsSlot powerupsSlot = slots[i];
            // Stays null for discount slots, which set their own description texts.
            string[] lines = null;
            bool visible = false;

            switch (i)
            {
                case 0:
                    // The first line of the localized text is the caption and each later line
                    // fills one description field.
                    lines = ShopDesc.list[(int)SHOP_ITEM.DOUBLE_COINS].description[(int)Localization_APvDZ.language].Split('\n');
                    powerupsSlot.price.text = ShopDesc.list[(int)SHOP_ITEM.DOUBLE_COINS].price;
                    visible = !Upgrade.doubleCoins;
                    break;

                case 1:
                    lines = ShopDesc.list[(int)SHOP_ITEM.UPGRADE_ALL].description[(int)Localization_APvDZ.language].Split('\n');
                    powerupsSlot.price.text = ShopDesc.list[(int)SHOP_ITEM.UPGRADE_ALL].price;
                    // With no points on normal level 2 the slot is restyled as locked; visible is
                    // not set on this branch, so it stays false.
                    if (APvDZ_Progress.GetLevelPoints(LEVEL_TYPE.NORMAL, 2) <= 0)
                    {
                        powerupsSlot.back.sprite = backSprites[1];
                        foreach (GameObject go in powerupsSlot.toDisable) go.SetActive(false);
                        powerupsSlot.GetComponent<ButtonOnlyLeft>().interactable = false;
                        powerupsSlot.foldout.gameObject.SetActive(false);
                    } else
                    {
                        #region HANDLE UPGRADES
                        // Visible once any of entities 0 to 6 is below upgrade value 2; if all
                        // seven are at 2 the slot stays hidden.
                        for (int j = 0; j < 7; j++)
                        {
                            if (Upgrade.GetValue((UPGRADE_ENTITY)j) < 2)
                            {
                                visible = true;
                                break;
                            }
                        }
                        #endregion
                    }
                    break;

                case 2:
                    lines = ShopDesc.list[(int)SHOP_ITEM.SALE].description[(int)Localization_APvDZ.language].Split('\n');
                    powerupsSlot.price.text = ShopDesc.list[(int)SHOP_ITEM.SALE].price;
                    visible = true;
                    // A clause hides the sale when its level has no normal points and is not the
                    // current location; level 16 at zero points while
                    // GameLogic.levelLocationNumber is 16 does not hide it.
                    if ((APvDZ_Progress.GetLevelPoints(LEVEL_TYPE.NORMAL, 16) <= 0 && GameLogic.levelLocationNumber != 16) ||
                        (APvDZ_Progress.GetLevelPoints(LEVEL_TYPE.NORMAL, 12) <= 0 && GameLogic.levelLocationNumber != 12) ||
                        (APvDZ_Progress.GetLevelPoints(LEVEL_TYPE.NORMAL, 23) <= 0 && GameLogic.levelLocationNumber != 23))
                    {
                        visible = false;
                    }
                    break;

                default:
                    ShopPlantsSlot plantsSlot = powerupsSlot as ShopPlantsSlot;

                    // Slot i shows Discount.list[i - 3], so slot 3 takes entry 0; slots past the
                    // list's end, or all of them when it is null, are hidden.
                    if (Discount.list != null && Discount.list.Length > i - 3)
                    {
                        Discount desc = Discount.list[i - 3];
                        powerupsSlot.description[2].text = "-" + desc.value + "%";

                        // Each type sets the height (188 for one entry, 344 for two), shows or
                        // hides the second entry's first icons and description, and picks a price
                        // by type: 0 partial, 1 complete, 2 group, 3 pack, 4 onward coins.
                        switch (desc.type)
                        {
                            case Discount.TYPE.PARTIAL:
                                plantsSlot.GetComponent<RectTransform>().sizeDelta = new Vector2(plantsSlot.GetComponent<RectTransform>().sizeDelta.x, 188f);
                                plantsSlot.icons[4].gameObject.SetActive(false);
                                plantsSlot.icons[5].gameObject.SetActive(false);
                                plantsSlot.description[1].gameObject.SetActive(false);
                                Setup(plantsSlot, 0, -1, -1, desc.slots[0].description, 2, LocalizedTexts.GetValue(TEXT_ID.HOT_DEALS_UPGRADE_3));
                                plantsSlot.price.text = Discount.prices[0];
                                break;

                            case Discount.TYPE.COMPLETE:
                                plantsSlot.GetComponent<RectTransform>().sizeDelta = new Vector2(plantsSlot.GetComponent<RectTransform>().sizeDelta.x, 344f);
                                plantsSlot.icons[4].gameObject.SetActive(true);
                                plantsSlot.icons[5].gameObject.SetActive(true);
                                plantsSlot.description[1].gameObject.SetActive(true);
                                Setup(plantsSlot, 0, -1, -1, desc.slots[0].description, 1, LocalizedTexts.GetValue(TEXT_ID.HOT_DEALS_UPGRADE_2));
                                Setup(plantsSlot, 1, -1, -1, desc.slots[0].description, 2, LocalizedTexts.GetValue(TEXT_ID.HOT_DEALS_UPGRADE_3));
                                plantsSlot.price.text = Discount.prices[1];
                                break;

                            case Discount.TYPE.GROUP:
                                plantsSlot.GetComponent<RectTransform>().sizeDelta = new Vector2(plantsSlot.GetComponent<RectTransform>().sizeDelta.x, 344f);
                                plantsSlot.icons[4].gameObject.SetActive(true);
                                plantsSlot.icons[5].gameObject.SetActive(true);
                                plantsSlot.description[1].gameObject.SetActive(true);
                                Setup(plantsSlot, 0, -1, -1, desc.slots[0].description, 2, LocalizedTexts.GetValue(TEXT_ID.HOT_DEALS_UPGRADE_3));
                                Setup(plantsSlot, 1, -1, -1, desc.slots[1].description, 2, LocalizedTexts.GetValue(TEXT_ID.HOT_DEALS_UPGRADE_3));
                                plantsSlot.price.text = Discount.prices[2];
                                break;

                            case Discount.TYPE.PACK:
                                plantsSlot.GetComponent<RectTransform>().sizeDelta = new Vector2(plantsSlot.GetComponent<RectTransform>().sizeDelta.x, 344f);
                                plantsSlot.icons[4].gameObject.SetActive(true);
                                plantsSlot.icons[5].gameObject.SetActive(true);
                                plantsSlot.description[1].gameObject.SetActive(true);
                                Setup(plantsSlot, 0, -1, -1, desc.slots[0].description, 2, LocalizedTexts.GetValue(TEXT_ID.HOT_DEALS_UPGRADE_3));
                                // The second pack entry is a powerup whose text id counts back
                                // from SHOP_POWERUP_PRICE_INFL; value 2 reads the id two before
                                // it.
                                Setup(plantsSlot, 1, -1,  desc.slots[1].description, -1, -1, LocalizedTexts.GetValue((TEXT_ID)((int)TEXT_ID.SHOP_POWERUP_PRICE_INFL - desc.slots[1].description)));
                                plantsSlot.price.text = Discount.prices[3];
                                break;

                            case Discount.TYPE.COINS:
                                plantsSlot.GetComponent<RectTransform>().sizeDelta = new Vector2(plantsSlot.GetComponent<RectTransform>().sizeDelta.x, 188f);
                                plantsSlot.icons[4].gameObject.SetActive(false);
                                plantsSlot.icons[5].gameObject.SetActive(false);
                                plantsSlot.description[1].gameObject.SetActive(false);
                                // The coin sprite is one past the value while text and price count
                                // from SHOP_COINS0 and prices[4]; value 1 uses coinsSprites[2],
                                // SHOP_COINS0 + 1 and prices[5].
                                Setup(plantsSlot, 0, desc.slots[0].description + 1, -1, -1, -1, LocalizedTexts.GetValue((TEXT_ID)((int)TEXT_ID.SHOP_COINS0 + desc.slots[0].description)));
                                plantsSlot.price.text = Discount.prices[4 + desc.slots[0].description];
                                break;
                        }

                        visible = true;
                    } else
                    {
                        visible = false;
                    }
                    break;
            }

            if (lines != null)
            {
                powerupsSlot.caption.text = lines[0];
                // The text needs at least one more line than the slot has description fields, or
                // lines[j+1] goes out of range.
                for (int j = 0; j < powerupsSlot.description.Length; j++) powerupsSlot.description[j].text = lines[j+1];
            }

            powerupsSlot.gameObject.SetActive(visible);
        }

        // Passing -1 always leaves no slot selected.
        Foldout(-1);
    }

    public void Foldout(int index)
    {
        // Picking the selected index again clears the selection.
        if (_selectedSlot == index) _selectedSlot = -1; else _selectedSlot = index;

        float acc = 0;

        // Active slots stack with an 8-unit gap; heights 188 and 344 give positions 0 and -196,
        // acc ends at 548 and the content is 556 tall.
        for (int i = 0; i < slots.Length; i++)
        {
            ShopPowerupsSlot slot = slots[i];

            if (slot.gameObject.activeInHierarchy)
            {
                slot.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -acc);
                acc += slot.GetComponent<RectTransform>().sizeDelta.y + 8;
            }
        }

        content.sizeDelta = new Vector2(0, acc + 8);
    }
}
