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

    public static UPGRADE_ENTITY[] adapter = new UPGRADE_ENTITY[] { 
		UPGRADE_ENTITY.SUNFLOWER,
		UPGRADE_ENTITY.TOMATO,
		UPGRADE_ENTITY.PUMPKIN,
		UPGRADE_ENTITY.PEAS,
		UPGRADE_ENTITY.CUCUMBER,
		UPGRADE_ENTITY.CORN,
		UPGRADE_ENTITY.PEPPER
	};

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
            int num = Upgrade.GetValue(adapter[i]);
            int num2 = 0 + i * 2 + Mathf.Min(Mathf.Max(num, 0), 1);
            ShopPlantsSlot shopPlantsSlot = slots[i];
            string[] array = ShopDesc.list[num2].description[(int)Localization_APvDZ.language].Split('\n');
            shopPlantsSlot.caption.text = array[0];
            shopPlantsSlot.description[0].text = array[1];
            if (num < 0)
            {
                shopPlantsSlot.description[0].text = LocalizedTexts.GetValue(TEXT_ID.AVAILABLE_FROM).Replace("#", new string[7]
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
            shopPlantsSlot.description[1].text = array[2];
            shopPlantsSlot.description[2].text = array[3];
            shopPlantsSlot.price.text = ShopDesc.list[num2].price;
            shopPlantsSlot.icons[0].sprite = backIconSprites[Mathf.Max(num, 0)];
            shopPlantsSlot.icons[1].sprite = frontIconSprites[Mathf.Max(num, 0)];
            bool flag = num < 0 || num >= 2;
            shopPlantsSlot.back.sprite = backSprites[(!flag) ? 0 : 1];
            GameObject[] toDisable = shopPlantsSlot.toDisable;
            foreach (GameObject gameObject in toDisable)
            {
                gameObject.SetActive(!flag);
            }
            shopPlantsSlot.soldOut.gameObject.SetActive(num >= 2);
            shopPlantsSlot.GetComponent<ButtonOnlyLeft>().interactable = !flag;
            shopPlantsSlot.foldout.gameObject.SetActive(!flag);
        }
        for (int k = 7; k < 9; k++)
        {
            int num3 = 26 + k - 7;
            ShopPlantsSlot shopPlantsSlot2 = slots[k];
            string[] array2 = ShopDesc.list[num3].description[(int)Localization_APvDZ.language].Split('\n');
            shopPlantsSlot2.caption.text = array2[0];
            shopPlantsSlot2.description[0].text = array2[1];
            shopPlantsSlot2.description[1].text = array2[2];
            shopPlantsSlot2.description[2].text = array2[3];
            shopPlantsSlot2.price.text = ShopDesc.list[num3].price;
            if (k == 7)
            {
                if (APvDZ_Progress.GetLevelPoints(0, 2) <= 0)
                {
                    shopPlantsSlot2.back.sprite = backSprites[1];
                    GameObject[] toDisable2 = shopPlantsSlot2.toDisable;
                    foreach (GameObject gameObject2 in toDisable2)
                    {
                        gameObject2.SetActive(false);
                    }
                    shopPlantsSlot2.soldOut.gameObject.SetActive(false);
                    shopPlantsSlot2.GetComponent<ButtonOnlyLeft>().interactable = false;
                    shopPlantsSlot2.foldout.gameObject.SetActive(false);
                    continue;
                }
                bool flag2 = false;
                for (int m = 0; m < 7; m++)
                {
                    if (Upgrade.GetValue((UPGRADE_ENTITY)m) < 2)
                    {
                        flag2 = true;
                        break;
                    }
                }
                shopPlantsSlot2.back.sprite = backSprites[(!flag2) ? 1 : 0];
                GameObject[] toDisable = shopPlantsSlot2.toDisable;
                foreach (GameObject gameObject3 in toDisable)
                {
                    gameObject3.SetActive(flag2);
                }
                shopPlantsSlot2.soldOut.gameObject.SetActive(!flag2);
                shopPlantsSlot2.GetComponent<ButtonOnlyLeft>().interactable = flag2;
                shopPlantsSlot2.foldout.gameObject.SetActive(flag2);
            }
            else if (k == 8)
            {
                bool flag3 = !Upgrade.IsAddDamage();
                shopPlantsSlot2.back.sprite = backSprites[(!flag3) ? 1 : 0];
                GameObject[] toDisable = shopPlantsSlot2.toDisable;
                foreach (GameObject gameObject4 in toDisable)
                {
                    gameObject4.SetActive(flag3);
                }
                shopPlantsSlot2.soldOut.gameObject.SetActive(!flag3);
                shopPlantsSlot2.GetComponent<ButtonOnlyLeft>().interactable = flag3;
                shopPlantsSlot2.foldout.gameObject.SetActive(flag3);
            }
        }
        Foldout(-1);
    }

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
        float num = 0f;
        for (int i = 0; i < slots.Length; i++)
        {
            ShopPlantsSlot obj = slots[i];
            if (!obj.gameObject.activeInHierarchy)
            {
                continue;
            }
            obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f - num);
            float num2 = num;
            Vector2 vector = new Vector2(0f, (_selectedSlot != obj.index) ? 188 : 332);
            obj.GetComponent<RectTransform>().sizeDelta = vector;
            num = num2 + (vector.y + 8f);
            for (int j = 1; j < 3; j++)
            {
                obj.description[j].gameObject.SetActive(_selectedSlot == obj.index);
            }
            obj.toDisable[0].SetActive(_selectedSlot == obj.index);
            obj.foldout.sprite = foldoutSprites[(_selectedSlot == obj.index) ? 1 : 0];
        }
        content.sizeDelta = new Vector2(0f, num + 8f);
    }
}
