/*
 * Defines a cucumber projectile that flies straight without turning and bursts on the first enemy
 * it touches. The burst deals splash damage, poisons everything in range, and also slows enemies
 * from upgrade level 2 up.
 */
using UnityEngine;

public class CucumberAmmo : BaseAmmo
{
	// =============================================================================================
	// Public
	// =============================================================================================

	protected override void Init()
	{
		// Damage is 1.51 below level 1 and 2.01 otherwise. The extra-damage upgrade adds 1.01.
		_damage = Upgrade.GetValue(UPGRADE_ENTITY.CUCUMBER) < 1 ? 1.5f + 0.01f : 2.0f + 0.01f;

		if (Upgrade.IsAddDamage())
		{
			_damage += 1.01f;
		}

		_damageRadius = 1.3f;
		_radius = 0.25f;
	}

	// =============================================================================================
	// Protected
	// =============================================================================================

	protected override void CheckCollision(Vector3 oldPosition, Vector3 newPosition)
	{
		var collider = new TorreNor.Circle(new Vector2(newPosition.x, newPosition.y), 0.25f * CONST.CELL_RADIUS);

		IsCollisionCircleEnemy(collider);
	}

	protected override void SetRotation(Vector3 velocity)
	{

	}

	protected override void Impact(BaseEnemy enemy)
	{
		base.Impact(enemy);

		MakeSplashDamage(-1, false);
		// Poison strength is 3 normally and 4.05 from upgrade level 1.
		MakeSplashPoison((Upgrade.GetValue(UPGRADE_ENTITY.CUCUMBER) > 0 ? 1.35f : 1.0f) * 3);

		// Slowing needs upgrade level 2 or higher.
		if (Upgrade.GetValue(UPGRADE_ENTITY.CUCUMBER) > 1)
		{
			MakeSplashSlowdown();
		}

		Effect(transform.position);
		GameObject.Destroy(gameObject);
	}

	protected override void UpdatePosition(float time)
	{
		_transform.position = PathClass.CalculatePositionLine(_startPosition, _startVelocity, time);
	}
}
