/*
 * Holds the two icon images, back layer then front layer, and the sold-out marker that the plants
 * shop tab sets per plant level.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPlantsSlot : ShopPowerupsSlot
{
    public Image[] icons;

    public Image soldOut;
}
