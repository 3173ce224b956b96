/*
 * Defines a sunflower projectile that works like the pea. It flies straight, hits the first enemy
 * its path segment crosses, and from upgrade level 2 bounces once in a direction turned by up to
 * 45 degrees while skipping the enemy it just hit. Unlike the pea, it keeps full damage on the
 * bounce, counts no achievement, and is destroyed after its last hit.
 */
using UnityEngine;

public class SunflowerAmmo : BaseAmmo
{
	// =============================================================================================
	// Protected
	// =============================================================================================

	protected override void Init()
	{
		// Damage is 0.41 below level 1 and 0.61 otherwise, with another 0.21 from the extra-damage
		// upgrade.
		_damage = Upgrade.GetValue(UPGRADE_ENTITY.SUNFLOWER) < 1 ? 0.41f : 0.61f;

		if (Upgrade.IsAddDamage())
		{
			_damage += 0.21f;
		}

		// A true value means no bounce is left. That is the case below level 2.
		_second = Upgrade.GetValue(UPGRADE_ENTITY.SUNFLOWER) < 2;
	}

	protected override void CheckCollision(Vector3 oldPosition, Vector3 newPosition)
	{
		TorreNor.Segment segment = new TorreNor.Segment(new Vector2(oldPosition.x, oldPosition.y), new Vector2(newPosition.x, newPosition.y));

		// Excludes the first enemy hit, so the bounce path cannot hit it again right away.
		IsCollisionPointEnemy(segment, false, _enemy);
	}

	protected override void Impact(BaseEnemy enemy)
	{
		base.Impact(enemy);

		MakeDamage(enemy);
		Effect(transform.position);

		if (!_second)
		{
			_enemy = enemy;
			_second = true;

			_startPosition = transform.position;
			_startVelocity = Matrix4x4.TRS(Vector3.zero, Quaternion.AngleAxis(Random.value * 90f - 45f, Vector3.forward), Vector3.one).MultiplyVector(_startVelocity);
			SetRotation(_startVelocity);
			_time = 0.0f;

			// Multiplying by 1 keeps the bounce at full damage.
			_damage *= 1f;
		}
		else
		{
			GameObject.Destroy(gameObject);
		}
	}

	protected override void UpdatePosition(float time)
	{
		_transform.position = PathClass.CalculatePositionLine(_startPosition, _startVelocity, time);
	}

	// =============================================================================================
	// Private
	// =============================================================================================

	private BaseEnemy _enemy;
	private bool _second = false;
}
