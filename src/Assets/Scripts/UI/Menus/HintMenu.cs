/*
 * Hint screen built on WaitMenu. Awake loads the tutorial atlas and gives each named sprite to its
 * hint slot's Image. Show opens the menu and then activates only the hint at the given index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HintMenu : WaitMenu
{
	public GameObject[] hintList;

	public void Show(int index, BaseMenu backMenu, Action<bool> callback = null)
	{
		Show(null, null, false, false, true, backMenu, callback);
		// An index outside hintList hides every hint.
		for (int i = 0; i < hintList.Length; i++)
		{
			hintList[i].SetActive(i == index);
		}
	}

	public override void Awake()
	{
		base.Awake();
		Sprite[] sprites = Resources.LoadAll<Sprite>("atlas_tutorial_2048x2048_good");
		// Maps sprite names to hintList slots; index 9 has no entry, so that slot keeps its own
		// sprite.
		Dictionary<string, int> hintIndex = new Dictionary<string, int>
		{
			{
				"hint_sunflower",
				0
			},
			{
				"hint_tomato",
				1
			},
			{
				"hint_bombing",
				2
			},
			{
				"hint_airfall",
				3
			},
			{
				"hint_air_support",
				4
			},
			{
				"hint_kamikaze",
				5
			},
			{
				"hint_nosedive",
				6
			},
			{
				"hint_frog",
				7
			},
			{
				"hint_pyrotechnist",
				8
			},
			{
				"hint_avalanche",
				10
			},
			{
				"hint_pumpkin",
				11
			},
			{
				"hint_carrot",
				12
			},
			{
				"hint_plant_boss",
				13
			},
			{
				"hint_sunflower_zero",
				14
			},
			{
				"hint_tomato_zero",
				15
			}
		};
		for (int i = 0; i < sprites.Length; i++)
		{
			// Sprites whose names are not in the map are skipped.
			if (hintIndex.ContainsKey(sprites[i].name))
			{
				hintList[hintIndex[sprites[i].name]].GetComponent<Image>().sprite = sprites[i];
			}
		}
	}
}
