/*
 * Defines a bomb with 3 damage and a splash of 1.3 cells. The values are set before base.Init,
 * which adds the collision radius and the starting scale.
 */
using UnityEngine;

public class PilotAmmo : PilotAmmoBase
{
	// =============================================================================================
	// For Editors
	// =============================================================================================

	protected override void Init()
	{
		_damage = 3f;
		_damageRadius = 1.3f;

		base.Init();
	}
}
