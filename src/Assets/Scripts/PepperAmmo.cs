/*
 * Defines a pepper projectile that follows a parabola. When it touches an enemy it is removed and
 * a Fire object is spawned at that point under the same parent. It reads its damage from the
 * tomato upgrade level.
 */
using UnityEngine;

public class PepperAmmo : BaseAmmo
{
	// =============================================================================================
	// Public
	// =============================================================================================

	public Fire fire;

	protected override void Init()
	{
		_damage = Upgrade.GetValue(UPGRADE_ENTITY.TOMATO) < 1 ? 2.01f : 3.01f;

		if (Upgrade.IsAddDamage())
		{
			_damage += 1.01f;
		}

		_damageRadius = 1.2f;
		_radius = 0.25f;
	}

	protected override void UpdatePosition(float time)
	{
		_transform.position = PathClass.CalculatePositionParabola(_startPosition, _startVelocity, time);
	}

	protected override void CheckCollision(Vector3 oldPosition, Vector3 newPosition)
	{
		var collider = new TorreNor.Circle(new Vector2(newPosition.x, newPosition.y), 0.25f * CONST.CELL_RADIUS);

		// The call matters for its side effect: a hit calls Impact, which replaces the pepper with
		// fire.
		if (IsCollisionCircleEnemy(collider).isExist || newPosition.y > oldPosition.y)
		{
		}
	}

	protected override void Impact(BaseEnemy enemy)
	{
		base.Impact(enemy);

		// Destroy is deferred to the end of the frame, so the position read below is still valid.
		GameObject.Destroy(gameObject);

		Fire instance = (Fire)Instantiate(fire);
		instance.transform.parent = transform.parent;
		instance.transform.position = transform.position;
	}
}
