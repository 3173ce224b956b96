/*
 * Defines a rock projectile that flies straight and tumbles randomly. Its size and hit radius
 * scale with how steeply downward it is thrown. On the first enemy it touches it deals a small
 * splash, slows enemies in range, shows comic text and is destroyed.
 */
using UnityEngine;

public class RockAmmo : BaseAmmo
{
	// =============================================================================================
	// Protected
	// =============================================================================================

	protected override void Init()
	{
		_damage = 5.0f;
		_damageRadius = 0.5f;
		// Base collision radius in cells, later scaled in Throw.
		_radius = 0.415f;
	}

	protected override void UpdatePosition(float time)
	{
		_transform.position = PathClass.CalculatePositionLine(_startPosition, _startVelocity, time);
	}

	protected override void CheckCollision(Vector3 oldPosition, Vector3 newPosition)
	{
		var collider = new TorreNor.Circle(new Vector2(newPosition.x, newPosition.y), _radius * CONST.CELL_RADIUS);

		// Called for its side effect: a hit calls Impact.
		if (IsCollisionCircleEnemy(collider).isExist || newPosition.y > oldPosition.y)
		{
		}
	}

	protected override void Impact(BaseEnemy enemy)
	{
		base.Impact(enemy);

		// Splash uses effect id 3, without burn, over 0.5 cell radii.
		MakeSplashDamage(3, false);
		MakeSplashSlowdown();
		GameObject.Destroy(gameObject);

		ComicsText.Appearance(transform.position, COMICS_TEXT.POW);
	}

	protected override void SetRotation(Vector3 velocity)
	{

	}

	// =============================================================================================
	// Public
	// =============================================================================================

	// override
	public override void Throw(Vector2 velocity)
	{
		// Size factor from the downward speed. For example, velocity.y of -8 gives k = 1, which
		// scales the rock by about 1.38 with a hit radius of 0.415. An upward throw gives a
		// negative k.
		float k = -velocity.y / 8f;
		// Applies on top of the scale already set in Awake.
		transform.localScale *= k * 0.415f / 0.3f;
		_radius *= k;

		// Runs after scaling. The Euler angles set afterwards replace any rotation from the base.
		base.Throw(velocity);

		// A random tilt from 240 to 300 degrees on x gives each rock a different orientation.
		_transform.eulerAngles = new Vector3(240f + 60f * UnityEngine.Random.value, 90.0f, 270.0f);
	}
}
