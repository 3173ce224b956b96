/*
 * Fills and lays out the powerup shop list whenever the tab is enabled. Each slot reads its text
 * from the description entry 14 plus its position. It is locked until a level tied to its pair has
 * points or is the current level. Awake routes every slot's fold-out click to Foldout. Foldout
 * stacks the active slots in a fixed display order and expands at most one.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPowerupsTab : MonoBehaviour
{
    public ShopPowerupsSlot[] slots;

    public Sprite[] backSprites;

    public RectTransform content;

    public Sprite[] foldoutSprites;

    private int _selectedSlot = -1;

    /// <summary>
    /// Powerup descriptions use three lines: a caption and two text lines.
    /// </summary>
    public void OnEnable()
    {
        for (int i = 0; i < slots.Length; i++)
        {
            ShopPowerupsSlot slot = slots[i];
            string[] lines = ShopDesc.list[14 + i].description[(int)Localization_APvDZ.language].Split('\n');
            slot.caption.text = lines[0];
            slot.description[0].text = lines[1];
            slot.description[1].text = lines[2];
            slot.price.text = ShopDesc.list[14 + i].price;
            // Pairs 0 and 1, 2 and 3, and 4 and 5 each depend on one level. This switch only
            // replaces the first text line with the "available from" message. Slot 6 never gets
            // that message.
            switch (i)
            {
                case 0:
                case 1:
                    {
                        if (APvDZ_Progress.GetLevelPoints(0, 16) <= 0 && GameLogic.levelLocationNumber != 16)
                        {
                            slot.description[0].text = LocalizedTexts.GetValue(TEXT_ID.AVAILABLE_FROM).Replace("#", "17");
                        }
                        break;
                    }
                case 2:
                case 3:
                    {
                        if (APvDZ_Progress.GetLevelPoints(0, 12) <= 0 && GameLogic.levelLocationNumber != 12)
                        {
                            slot.description[0].text = LocalizedTexts.GetValue(TEXT_ID.AVAILABLE_FROM).Replace("#", "13");
                        }
                        break;
                    }
                case 4:
                case 5:
                    {
                        if (APvDZ_Progress.GetLevelPoints(0, 23) <= 0 && GameLogic.levelLocationNumber != 23)
                        {
                            slot.description[0].text = LocalizedTexts.GetValue(TEXT_ID.AVAILABLE_FROM).Replace("#", "24");
                        }
                        break;
                    }
            }
            // Repeats the checks from the text switch to set the lock state. A level counts as
            // reached when it has points or is the current level.
            bool locked = false;
            switch (i)
            {
                case 0:
                case 1:
                    locked = (APvDZ_Progress.GetLevelPoints(0, 16) <= 0 && GameLogic.levelLocationNumber != 16);
                    break;
                case 2:
                case 3:
                    locked = (APvDZ_Progress.GetLevelPoints(0, 12) <= 0 && GameLogic.levelLocationNumber != 12);
                    break;
                case 4:
                case 5:
                    locked = (APvDZ_Progress.GetLevelPoints(0, 23) <= 0 && GameLogic.levelLocationNumber != 23);
                    break;
                case 6:
                    // Slot 6 is locked while any one of the three level conditions still holds.
                    // Slots past index 6 match no case and stay unlocked.
                    locked = ((APvDZ_Progress.GetLevelPoints(0, 16) <= 0 && GameLogic.levelLocationNumber != 16) || ((APvDZ_Progress.GetLevelPoints(0, 12) <= 0 && GameLogic.levelLocationNumber != 12) || (APvDZ_Progress.GetLevelPoints(0, 23) <= 0 && GameLogic.levelLocationNumber != 23)));
                    break;
            }
            foreach (GameObject item in slot.toDisable)
            {
                item.SetActive(!locked);
            }
            slot.back.sprite = backSprites[locked ? 1 : 0];
            slot.GetComponent<ButtonOnlyLeft>().interactable = !locked;
            slot.foldout.gameObject.SetActive(!locked);
        }
        Foldout(-1);
    }

    public void Awake()
    {
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].foldoutCallbak = Foldout;
        }
    }

    /// <summary>
    /// Same toggle and stacking as the plants tab: 188 collapsed, 332 expanded, 8 gap, 8 extra at
    /// the end.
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
            // Shows slots 2 and 3 before 0 and 1. The table has seven entries, so it indexes at
            // most seven slots.
            ShopPowerupsSlot slot = slots[new int[7]
            {
                2,
                3,
                0,
                1,
                4,
                5,
                6
            }[i]];
            if (!slot.gameObject.activeInHierarchy)
            {
                continue;
            }
            slot.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f - top);
            Vector2 size = new Vector2(0f, (_selectedSlot != slot.index) ? 188 : 332);
            slot.GetComponent<RectTransform>().sizeDelta = size;
            top += size.y + 8f;
            // Only the second text line is hidden when collapsed.
            for (int j = 1; j < 2; j++)
            {
                slot.description[j].gameObject.SetActive(_selectedSlot == slot.index);
            }
            slot.toDisable[0].SetActive(_selectedSlot == slot.index);
            slot.foldout.sprite = foldoutSprites[(_selectedSlot == slot.index) ? 1 : 0];
        }
        // The content height follows the stacked slots so the scroll area fits them.
        content.sizeDelta = new Vector2(0f, top + 8f);
    }
}
