using UnityEngine;
using UnityEngine.UI;

public class ShopPowerupsTab : MonoBehaviour
{
    public ShopPowerupsSlot[] slots;

    public Sprite[] backSprites;

    public RectTransform content;

    public Sprite[] foldoutSprites;

    private int _selectedSlot = -1;

    public void OnEnable()
    {
        for (int i = 0; i < slots.Length; i++)
        {
            ShopPowerupsSlot shopPowerupsSlot = slots[i];
            string[] array = ShopDesc.list[14 + i].description[(int)Localization_APvDZ.language].Split('\n');
            shopPowerupsSlot.caption.text = array[0];
            shopPowerupsSlot.description[0].text = array[1];
            shopPowerupsSlot.description[1].text = array[2];
            shopPowerupsSlot.price.text = ShopDesc.list[14 + i].price;
            switch (i)
            {
                case 0:
                case 1:
                    {
                        bool flag = APvDZ_Progress.GetLevelPoints(0, 16) <= 0 && GameLogic.levelLocationNumber != 16;
                        if (flag)
                        {
                            shopPowerupsSlot.description[0].text = LocalizedTexts.GetValue(TEXT_ID.AVAILABLE_FROM).Replace("#", "17");
                        }
                        break;
                    }
                case 2:
                case 3:
                    {
                        bool flag = APvDZ_Progress.GetLevelPoints(0, 12) <= 0 && GameLogic.levelLocationNumber != 12;
                        if (flag)
                        {
                            shopPowerupsSlot.description[0].text = LocalizedTexts.GetValue(TEXT_ID.AVAILABLE_FROM).Replace("#", "13");
                        }
                        break;
                    }
                case 4:
                case 5:
                    {
                        bool flag = APvDZ_Progress.GetLevelPoints(0, 23) <= 0 && GameLogic.levelLocationNumber != 23;
                        if (flag)
                        {
                            shopPowerupsSlot.description[0].text = LocalizedTexts.GetValue(TEXT_ID.AVAILABLE_FROM).Replace("#", "24");
                        }
                        break;
                    }
            }
            bool flag2 = false;
            switch (i)
            {
                case 0:
                case 1:
                    flag2 = (APvDZ_Progress.GetLevelPoints(0, 16) <= 0 && GameLogic.levelLocationNumber != 16);
                    break;
                case 2:
                case 3:
                    flag2 = (APvDZ_Progress.GetLevelPoints(0, 12) <= 0 && GameLogic.levelLocationNumber != 12);
                    break;
                case 4:
                case 5:
                    flag2 = (APvDZ_Progress.GetLevelPoints(0, 23) <= 0 && GameLogic.levelLocationNumber != 23);
                    break;
                case 6:
                    flag2 = ((APvDZ_Progress.GetLevelPoints(0, 16) <= 0 && GameLogic.levelLocationNumber != 16) || ((APvDZ_Progress.GetLevelPoints(0, 12) <= 0 && GameLogic.levelLocationNumber != 12) || (APvDZ_Progress.GetLevelPoints(0, 23) <= 0 && GameLogic.levelLocationNumber != 23)));
                    break;
            }
            GameObject[] toDisable = shopPowerupsSlot.toDisable;
            foreach (GameObject gameObject in toDisable)
            {
                gameObject.SetActive(!flag2);
            }
            shopPowerupsSlot.back.sprite = backSprites[(!flag2) ? 0 : 1];
            shopPowerupsSlot.GetComponent<ButtonOnlyLeft>().interactable = !flag2;
            shopPowerupsSlot.foldout.gameObject.SetActive(!flag2);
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
            ShopPowerupsSlot obj = slots[new int[7]
            {
                2,
                3,
                0,
                1,
                4,
                5,
                6
            }[i]];
            if (!obj.gameObject.activeInHierarchy)
            {
                continue;
            }
            obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f - num);
            float num2 = num;
            Vector2 vector = new Vector2(0f, (_selectedSlot != obj.index) ? 188 : 332);
            obj.GetComponent<RectTransform>().sizeDelta = vector;
            num = num2 + (vector.y + 8f);
            for (int j = 1; j < 2; j++)
            {
                obj.description[j].gameObject.SetActive(_selectedSlot == obj.index);
            }
            obj.toDisable[0].SetActive(_selectedSlot == obj.index);
            obj.foldout.sprite = foldoutSprites[(_selectedSlot == obj.index) ? 1 : 0];
        }
        content.sizeDelta = new Vector2(0f, num + 8f);
    }
}
