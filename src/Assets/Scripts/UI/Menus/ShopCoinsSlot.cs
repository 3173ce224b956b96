/*
 * Holds the caption, description texts and price text of one shop slot; the shop tabs fill them
 * in.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopCoinsSlot : MonoBehaviour {
	public Text caption;

	public Text[] description;

	public Text price;
}
