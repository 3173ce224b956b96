using UnityEngine;
using UnityEngine.UI;

public class AchievementsTab : MonoBehaviour
{
    public AchievementsSlot[] slots;
    public RectTransform content;
    public Sprite[] foldoutSprites;

    /// <summary>
    /// Holds the achievement index (slot.index) of the expanded slot, not its array position; -1
    /// means none is expanded.
    /// </summary>
    int _selectedSlot = -1;

    public void Init()
    {
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].foldoutCallbak = Foldout;
        }
    }

    public void Setup()
    {
        _selectedSlot = -1;

        for (int i = 0; i < slots.Length; i++)
        {
            AchievementsSlot slot = slots[i];
            // Progress is stored as a percentage, so 40 becomes 0.4. That gives fill 0.4 on icon 1
            // and 0.6 on icon 2.
            float progress = 0.01f * APvDZ_Progress.GetAchievementProgress(slot.index);
            string[] lines = AchievementDesc.list[slot.index].description[(int)Localization_APvDZ.language].Split('\n'); 

            if (progress < 1f)
            {
                slot.icons[0].color = Color.gray;
                slot.icons[1].fillAmount = progress;
                slot.icons[2].fillAmount = 1f - progress;
                slot.icons[1].gameObject.SetActive(true);
                slot.icons[2].gameObject.SetActive(true);
                slot.icons[3].gameObject.SetActive(false);
                slot.description[0].text = lines[1];
                slot.description[1].text = lines[2];
            }
            else
            {
                slot.icons[0].color = Color.white;
                slot.icons[1].gameObject.SetActive(false);
                slot.icons[2].gameObject.SetActive(false);
                slot.icons[3].gameObject.SetActive(true);
                
                slot.description[0].text = lines[3];
                slot.description[1].text = lines[4];

                // The share buttons of a finished achievement are disabled, and their child marker
                // is shown, once it has been posted.
                bool posted = APvDZ_Progress.WasPostedFacebook((ACHIEVEMENT) slot.index);
                slot.toDisable[2].GetComponent<ButtonOnlyLeft>().interactable = !posted;
                slot.toDisable[2].transform.GetChild(0).gameObject.SetActive(posted);

                posted = APvDZ_Progress.WasPostedTwitter((ACHIEVEMENT)slot.index);
                slot.toDisable[3].GetComponent<ButtonOnlyLeft>().interactable = !posted;
                slot.toDisable[3].transform.GetChild(0).gameObject.SetActive(posted);
            }
            slot.caption.text = lines[0];
        }

        // Provisional size of 188 + 8 per slot; the Foldout call below replaces it with the real
        // stacked height.
        content.sizeDelta = new Vector2(0f, 196 * slots.Length + 8);
        // Because _selectedSlot was just set to -1, Foldout(-1) matches it and leaves every slot
        // collapsed.
        Foldout(-1);
    }

    public void Foldout(int index)
    {

        // Passing the already-selected index toggles that slot closed; any other index selects it
        // instead.
        if (_selectedSlot == index)
        {
            _selectedSlot = -1;
        }
        else
        {
            _selectedSlot = index;
        }

        float nextPosY = 0f;

        for (int i = 0; i < slots.Length; i++)
        {
            AchievementsSlot slot = slots[i];
            // Inactive slots take no space, so the remaining slots close up the gap.
            if (slot.gameObject.activeInHierarchy)
            {
                slot.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -nextPosY);
                float height = _selectedSlot == slot.index ? 296f : 188f;
                slot.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, height);
                // Each slot takes its height plus an 8-unit gap. For three slots with one
                // expanded: 296+8+188+8+188+8 = 696, and the content ends at 704.
                nextPosY += height + 8f;
                int j = 0;
                foreach (GameObject item in slot.toDisable)
                {
                    // Only the expanded slot shows its toggled items. Its first two are always
                    // shown, and the rest only when the achievement is at 100 percent and social
                    // links exist.
                    item.SetActive(_selectedSlot == slot.index && (j++ < 2 || (APvDZ_Progress.GetAchievementProgress(slot.index) >= 100f && APvDZ_Platform.social_link != null)));
                }
                slot.foldout.sprite = foldoutSprites[_selectedSlot == slot.index ? 1 : 0]; 
            }
        }
        content.sizeDelta = new Vector2(0f, nextPosY + 8f);
    }
}
