/*
 * Fills and lays out the plants shop list each time the tab is enabled. The first seven slots show
 * one plant each, with text, icons and sale state chosen by that plant's upgrade level. Slots 7
 * and 8 are extra offers with their own rules. Awake points every slot's fold-out button back at
 * Foldout. Foldout is then the only code that places and sizes slots, stacking the active ones top
 * to bottom and expanding at most one.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ShopPlantsTab : MonoBehaviour
{
    public ShopPlantsSlot[] slots;

    public Sprite[] backSprites;

    public Sprite[] backIconSprites;

    public Sprite[] frontIconSprites;

    public RectTransform content;

    public Sprite[] foldoutSprites;

    /// <summary>
    /// Maps slot positions 0 to 6 to the upgrade each plant slot shows. OnEnable reads it for
    /// exactly seven entries.
    /// </summary>
    public static UPGRADE_ENTITY[] adapter = new UPGRADE_ENTITY[] { 
		UPGRADE_ENTITY.SUNFLOWER,
		UPGRADE_ENTITY.TOMATO,
		UPGRADE_ENTITY.PUMPKIN,
		UPGRADE_ENTITY.PEAS,
		UPGRADE_ENTITY.CUCUMBER,
		UPGRADE_ENTITY.CORN,
		UPGRADE_ENTITY.PEPPER
	};

    /// <summary>
    /// The index field of the expanded slot, or -1 when all are collapsed.
    /// </summary>
    private int _selectedSlot = -1;

    public void Awake()
    {
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].foldoutCallbak = Foldout;
        }
    }

    public void OnEnable()
    {
        for (int i = 0; i < 7; i++)
        {
            int level = Upgrade.GetValue(adapter[i]);
            // Picks one of two description entries per plant, with plants using entries 0 to 13.
            // Levels below 1 use the first and levels of 1 or more use the second. For example,
            // plant 3 at level 2 uses entry 7.
            int descIndex = i * 2 + Mathf.Min(Mathf.Max(level, 0), 1);
            ShopPlantsSlot slot = slots[i];
            string[] lines = ShopDesc.list[descIndex].description[(int)Localization_APvDZ.language].Split('\n');
            slot.caption.text = lines[0];
            slot.description[0].text = lines[1];
            if (level < 0)
            {
                // A plant with a negative level is shown as locked. The "#" in the localized text
                // is replaced by this slot's entry from the table.
                slot.description[0].text = LocalizedTexts.GetValue(TEXT_ID.AVAILABLE_FROM).Replace("#", new string[7]
                {
                    "1",
                    "3",
                    "7",
                    "32",
                    "36",
                    "39",
                    "62"
                }[i]);
            }
            slot.description[1].text = lines[2];
            slot.description[2].text = lines[3];
            slot.price.text = ShopDesc.list[descIndex].price;
            // Negative levels reuse the level-0 icons, so both sprite arrays must cover every
            // level that can occur from 0 upward.
            slot.icons[0].sprite = backIconSprites[Mathf.Max(level, 0)];
            slot.icons[1].sprite = frontIconSprites[Mathf.Max(level, 0)];
            // Locked means a level below 0, and sold out means a level of 2 or more. Either case
            // hides the buy controls and disables the button, but only sold out shows the marker.
            bool notForSale = level < 0 || level >= 2;
            slot.back.sprite = backSprites[notForSale ? 1 : 0];
            foreach (GameObject item in slot.toDisable)
            {
                item.SetActive(!notForSale);
            }
            slot.soldOut.gameObject.SetActive(level >= 2);
            slot.GetComponent<ButtonOnlyLeft>().interactable = !notForSale;
            slot.foldout.gameObject.SetActive(!notForSale);
        }
        for (int k = 7; k < 9; k++)
        {
            // The extra slots use description entries 26 and 27.
            int descIndex = 26 + k - 7;
            ShopPlantsSlot slot = slots[k];
            string[] lines = ShopDesc.list[descIndex].description[(int)Localization_APvDZ.language].Split('\n');
            slot.caption.text = lines[0];
            slot.description[0].text = lines[1];
            slot.description[1].text = lines[2];
            slot.description[2].text = lines[3];
            slot.price.text = ShopDesc.list[descIndex].price;
            if (k == 7)
            {
                // Slot 7 stays greyed out and hidden, without the sold-out marker, until level 2
                // has points.
                if (APvDZ_Progress.GetLevelPoints(0, 2) <= 0)
                {
                    slot.back.sprite = backSprites[1];
                    foreach (GameObject item in slot.toDisable)
                    {
                        item.SetActive(false);
                    }
                    slot.soldOut.gameObject.SetActive(false);
                    slot.GetComponent<ButtonOnlyLeft>().interactable = false;
                    slot.foldout.gameObject.SetActive(false);
                    continue;
                }
                bool forSale = false;
                // Slot 7 stays for sale while any of the first seven upgrade values, cast by
                // number, is below 2.
                for (int j = 0; j < 7; j++)
                {
                    if (Upgrade.GetValue((UPGRADE_ENTITY)j) < 2)
                    {
                        forSale = true;
                        break;
                    }
                }
                slot.back.sprite = backSprites[forSale ? 0 : 1];
                foreach (GameObject item in slot.toDisable)
                {
                    item.SetActive(forSale);
                }
                slot.soldOut.gameObject.SetActive(!forSale);
                slot.GetComponent<ButtonOnlyLeft>().interactable = forSale;
                slot.foldout.gameObject.SetActive(forSale);
            }
            else if (k == 8)
            {
                // Slot 8 is for sale until the damage upgrade is owned.
                bool forSale = !Upgrade.IsAddDamage();
                slot.back.sprite = backSprites[forSale ? 0 : 1];
                foreach (GameObject item in slot.toDisable)
                {
                    item.SetActive(forSale);
                }
                slot.soldOut.gameObject.SetActive(!forSale);
                slot.GetComponent<ButtonOnlyLeft>().interactable = forSale;
                slot.foldout.gameObject.SetActive(forSale);
            }
        }
        // This call always collapses every slot: it toggles -1 to -1 and resets any other
        // selection to -1.
        Foldout(-1);
    }

    /// <summary>
    /// Clicking the expanded slot again collapses it, and clicking another slot moves the expansion
    /// there.
    /// </summary>
    public void Foldout(int index)
    {
        if (_selectedSlot == index)
        {
            _selectedSlot = -1;
        }
        else
        {
            _selectedSlot = index;
        }
        float top = 0f;
        for (int i = 0; i < slots.Length; i++)
        {
            ShopPlantsSlot slot = slots[i];
            // Inactive slots take no space in the stack.
            if (!slot.gameObject.activeInHierarchy)
            {
                continue;
            }
            slot.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f - top);
            // Collapsed slots are 188 high and the expanded one is 332, with an 8 gap after each.
            // With nine active slots and one expanded, top is 8×196 + 340 = 1908 and content is
            // 1916.
            Vector2 size = new Vector2(0f, (_selectedSlot != slot.index) ? 188 : 332);
            slot.GetComponent<RectTransform>().sizeDelta = size;
            top += size.y + 8f;
            for (int j = 1; j < 3; j++)
            {
                slot.description[j].gameObject.SetActive(_selectedSlot == slot.index);
            }
            // The first toDisable object follows the expansion state and overrides what OnEnable
            // set.
            slot.toDisable[0].SetActive(_selectedSlot == slot.index);
            slot.foldout.sprite = foldoutSprites[(_selectedSlot == slot.index) ? 1 : 0];
        }
        content.sizeDelta = new Vector2(0f, top + 8f);
    }
}
