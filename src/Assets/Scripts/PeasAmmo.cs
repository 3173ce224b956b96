/*
 * Defines a pea projectile that flies straight and damages the first enemy its path segment
 * crosses. From upgrade level 2 a pea bounces once: it restarts from the hit point in a direction
 * turned by up to 45 degrees, skips the enemy it just hit, and does 75% damage. After its last
 * hit, or when it leaves the board, the pea is deactivated rather than destroyed. PeasAmmoInit
 * restores the state a bounce changed.
 */
using UnityEngine;

public class PeasAmmo : BaseAmmo
{
	// =============================================================================================
	// Public
	// =============================================================================================

	public void PeasAmmoInit()
	{
		Init();
		// Clears the excluded enemy, so a reused pea can hit anything.
		_enemy = null;
	}

	// =============================================================================================
	// Protected
	// =============================================================================================

	protected override void Init()
	{
		// Damage is 0.61 below level 1 and 0.81 otherwise, with another 0.21 from the extra-damage
		// upgrade.
		_damage = Upgrade.GetValue(UPGRADE_ENTITY.PEAS) < 1 ? 0.61f : 0.81f;

		if (Upgrade.IsAddDamage())
		{
			_damage += 0.21f;
		}

		// `_second` starts true below level 2, which means no bounce is left.
		_second = Upgrade.GetValue(UPGRADE_ENTITY.PEAS) < 2;
	}

	protected override void CheckCollision(Vector3 oldPosition, Vector3 newPosition)
	{
		// Sweeps the segment travelled this frame, so fast peas cannot skip past thin enemies.
		TorreNor.Segment segment = new TorreNor.Segment(new Vector2(oldPosition.x, oldPosition.y), new Vector2(newPosition.x, newPosition.y));

		IsCollisionPointEnemy(segment, false, _enemy);
	}

	protected override void Impact(BaseEnemy enemy)
	{
		base.Impact(enemy);

		MakeDamage(enemy);

		Effect(transform.position);

		// Each pea adds to hitCount only once. Without the bounce upgrade that is its single hit,
		// and with it only the first hit counts, because `_second` is false then.
		if (Upgrade.GetValue(UPGRADE_ENTITY.PEAS) < 2 || !_second)
		{
			if (++Peas.hitCount >= 5)
			{
				APvDZ_Progress.IncParam(ACHIEVEMENT.PEAS_AMMO);
			}
		}

		if (!_second)
		{
			_enemy = enemy;
			_second = true;

			_startPosition = transform.position;
			// Rotates the velocity about z by a random angle in [-45, 45] degrees, keeping its
			// speed.
			_startVelocity = Matrix4x4.TRS(Vector3.zero, Quaternion.AngleAxis(Random.value * 90f - 45f, Vector3.forward), Vector3.one).MultiplyVector(_startVelocity);
			SetRotation(_startVelocity);
			_time = 0.0f;

			// For example, 0.81 damage becomes 0.6075 on the bounce.
			_damage *= 0.75f;
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

	protected override void UpdatePosition(float time)
	{
		_transform.position = PathClass.CalculatePositionLine(_startPosition, _startVelocity, time);
	}

	protected override void SetRotation(Vector3 velocity)
	{

	}

	// =============================================================================================
	// Private
	// =============================================================================================

	private BaseEnemy _enemy;
	private bool _second = false;
}
