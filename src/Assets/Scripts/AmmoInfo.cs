/*
 * Shows a magazine as a row of bullet icons plus a circular reload fill. SetInfo hides the reload
 * circle, clones firstBullet until there are total icons, shows the first total of them and gives
 * the first count the loaded material. A total of one or less hides every icon. Reload shows the
 * circle at the given fill and hides all icons once the fill is exactly 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AmmoInfo : MonoBehaviour
{
	public Material[] bulletMaterials;
	public GameObject firstBullet;
	public CircleFillMesh reload;
	/// <summary>
	/// Spacing between icons. Icon n sits at firstBullet's local position plus n times this, so
	/// icon 3 with the default is 0.9 to the right.
	/// </summary>
	public Vector3 offset = Vector3.right * 0.3f;
	/// <summary>
	/// Icons created so far, with firstBullet at index 0. Entries are only hidden and never
	/// removed, so the list keeps its largest size.
	/// </summary>
	private List<GameObject> _bullets = new List<GameObject>();
	
	public void Reload(float value)
	{
		reload.gameObject.SetActive(true);
		reload.fill = value;
		if (value == 1)
		{
			for (int i = 0; i < _bullets.Count; ++i)
			{
				_bullets[i].SetActive(false);
			}
		}
	}
	
	public void SetInfo(int count, int total)
	{
		reload.gameObject.SetActive(false);
		if (total <= 1)
		{
			for (int i = 0; i < _bullets.Count; ++i)
			{
				_bullets[i].SetActive(false);
			}
			firstBullet.gameObject.SetActive(false);
		}
		else
		{
			// Putting firstBullet in slot 0 makes every clone's position relative to it.
			if (_bullets.Count == 0)
				_bullets.Add(firstBullet);
			
			while (_bullets.Count < total)
			{
				GameObject bullet = (Instantiate(firstBullet)) as GameObject;
				bullet.transform.parent = firstBullet.transform.parent;
				bullet.transform.localScale = firstBullet.transform.localScale;
				bullet.transform.localPosition = firstBullet.transform.localPosition + _bullets.Count * offset;
				_bullets.Add(bullet);
			}
			
			for (int i = 0; i < _bullets.Count; ++i)
			{
				if (i >= total)
				{
					_bullets[i].SetActive(false);
				}
				else
				{
					_bullets[i].SetActive(true);
					// With count 2 and total 5, indices 0 and 1 get bulletMaterials[1] and indices
					// 2 to 4 get bulletMaterials[0].
					_bullets[i].renderer.sharedMaterial = bulletMaterials[i < count ? 1 : 0];
				}
			}
		}
	}
}
