/*
 * Base class for dropped bombs. Each one starts with zero size and grows while it falls under a
 * fraction of gravity. It impacts on an enemy, or on a shelf that a JumpEnemy is standing on. The
 * impact does a burning splash and awards points: a fixed amount for pilot bombs, and otherwise an
 * amount per kill.
 */
using UnityEngine;

public class PilotAmmoBase : BaseAmmo
{
	// =============================================================================================
	// Public
	// =============================================================================================

	public bool isPilot = false;

	protected override void Init()
	{
		_radius = 0.25f;

		// Starts at zero x/y scale, and UpdatePosition grows it.
		_transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
	}

	protected override void UpdatePosition(float time)
	{
		Vector3 oldPosition = _transform.position;

		// Computes p = p0 + v·t + 0.2·GRAVITY·CELL_SIZE.y·t², a fall at one fifth of gravity in
		// cell units.
		_transform.position = _startPosition + (_startVelocity + 0.2f * CONST.GRAVITY * time * CONST.CELL_SIZE.y) * time;

		// Faces opposite the motion of this frame.
		SetRotation(oldPosition - _transform.position);

		// Scale grows by 0.5 per second until it reaches 0.4 at t = 0.8 s.
		float scale = Mathf.Min(0.4f, 0.5f * time);
		_transform.localScale = new Vector3(scale, scale, 1.0f);
	}

	protected override void CheckCollision(Vector3 oldPosition, Vector3 newPosition)
	{
		TorreNor.Circle collider = new TorreNor.Circle(new Vector2(newPosition.x, newPosition.y), _radius * CONST.CELL_RADIUS);
		if (IsCollisionCircleEnemy(collider).isExist)
		{
			return;
		}

		TorreNor.IntersectResult result = TorreNor.IntersectResult.noExist;
		foreach (Shelf shelf in Shelf.all)
		{
			result = shelf.IsCollision(collider);
			if (result.isExist)
			{
				// A shelf stops the bomb only when some JumpEnemy is on it. Otherwise the bomb
				// keeps falling through.
				foreach (JumpEnemy enemy in JumpEnemy.all)
				{
					if (enemy.IsOnShelf(shelf))
					{
						Impact(null);
						return;
					}
				}
			}
		}
	}

	protected override void Impact(BaseEnemy enemy)
	{
		base.Impact(enemy);

		// The kill count comes from the burning splash.
		int killCount = MakeSplashDamage(true);
		GameObject.Destroy(gameObject);

		if (isPilot)
		{
			GameLogic.AddPoints(75, "BOMB HIT");
		}
		else
		{
			// Non-pilot bombs score ANNIHILATION_POINTS for each kill, so a bomb that kills
			// nothing scores 0.
			GameLogic.AddPoints(CONST.ANNIHILATION_POINTS * killCount, "ANNIHILATION HIT");
		}
	}
}
