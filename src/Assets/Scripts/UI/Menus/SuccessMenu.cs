/*
 * Shows a success popup through WaitMenu with the OK button on and the camoline off, and picks its
 * picture from the reward type and value.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SuccessMenu : WaitMenu
{
    public enum SUCCESS_TYPE
    {
        UNKNOWN = -1,
        PLANTS = 0,
        POWERUPS,
        COINS,
        MEDALS
    }

    public Image coinsIcon;
    public Image[] plantIcons;

    public Sprite[] powerupsSprites;
    public Sprite[] coinsSprites;
    public Sprite[] medalsSprites;
    public Sprite[] backPlantIconSprites;
    public Sprite[] frontPlantIconSprites;
    public Sprite[] plantIconSprites;

    public void Show(string caption, string description, BaseMenu backMenu, SUCCESS_TYPE type, int value, Action<bool> callback = null)
    {
        Show(caption, description, false, true, false, backMenu, callback);

        // UNKNOWN, or any value outside the enum, leaves the icons as last shown.
        switch (type)
        {
            case SUCCESS_TYPE.PLANTS:

                // Values 0 to 6 are drawn as a plant from the three layered images in plantIcons,
                // back and front chosen by the upgrade value of the entity ShopPlantsTab.adapter
                // gives; higher values show plantIconSprites[value] alone in the single icon.
                if (value < 7)
                {
                    foreach (Image image in plantIcons) image.gameObject.SetActive(true);
                    coinsIcon.gameObject.SetActive(false);

                    int upgradeValue = Upgrade.GetValue(ShopPlantsTab.adapter[value]);

                    plantIcons[0].sprite = backPlantIconSprites[upgradeValue];
                    plantIcons[1].sprite = plantIconSprites[value];
                    plantIcons[2].sprite = frontPlantIconSprites[upgradeValue];
                }
                else
                {
                    foreach (Image image in plantIcons) image.gameObject.SetActive(false);
                    coinsIcon.gameObject.SetActive(true);
                    coinsIcon.sprite = plantIconSprites[value];
                }
                break;

            // The other types hide the plant layers and show the sprite at value from the array
            // for their type.
            case SUCCESS_TYPE.POWERUPS:
                foreach (Image image in plantIcons) image.gameObject.SetActive(false);

                coinsIcon.gameObject.SetActive(true);
                coinsIcon.sprite = powerupsSprites[value];
                break;

            case SUCCESS_TYPE.COINS:
                foreach (Image image in plantIcons) image.gameObject.SetActive(false);

                coinsIcon.gameObject.SetActive(true);
                coinsIcon.sprite = coinsSprites[value];
                break;

            case SUCCESS_TYPE.MEDALS:
                foreach (Image image in plantIcons) image.gameObject.SetActive(false);

                coinsIcon.gameObject.SetActive(true);
                coinsIcon.sprite = medalsSprites[value];
                break;
        }
    }
}
