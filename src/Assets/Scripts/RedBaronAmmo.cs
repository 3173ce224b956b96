/*
 * Defines a larger bomb with 5 damage and a splash of 1.8 cells. The values are set before
 * base.Init, which adds the collision radius and the starting scale.
 */
using UnityEngine;

public class RedBaronAmmo : PilotAmmoBase
{
	// =============================================================================================
	// For Editors
	// =============================================================================================

	protected override void Init()
	{
		_damage = 5.0f;
		_damageRadius = 1.8f;

		base.Init();
	}
}
