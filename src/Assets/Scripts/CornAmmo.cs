/*
 * Defines a corn projectile that flies straight and explodes on the first enemy it touches. Init
 * sets damage from the corn upgrade level and the extra-damage upgrade. Throw restyles the super
 * variant. CheckCollision probes slightly ahead of the projectile's centre. Impact then either
 * does a plain burning splash or, for the super variant, a larger blast with double damage, a
 * camera shake and comic text, and destroys the projectile.
 */
using UnityEngine;

public class CornAmmo : BaseAmmo
{
	// =============================================================================================
	// Public
	// =============================================================================================

	public bool isSuper = false;

	public Renderer _renderer;
	public Renderer _smoke;

	protected override void Init()
	{
		// Damage is 4.1 below upgrade level 1 and 6.1 from level 1. The extra-damage upgrade adds
		// 1.01, which gives 5.11 or 7.11.
		_damage = Upgrade.GetValue(UPGRADE_ENTITY.CORN) < 1 ? 4.1f : 6.1f;

		if (Upgrade.IsAddDamage())
		{
			_damage += 1.01f;
		}

		_damageRadius = 1.4f;
		_radius = 0.25f;
	}

	public override void Throw(Vector2 velocity)
	{
		base.Throw(velocity);

		if (isSuper)
		{
			_smoke.material.color = new Color(0.5f, 0.0f, 0.0f, 1.0f);
			// Shifts to the super texture region in the atlas.
			_renderer.material.mainTextureOffset += new Vector2(0.044f, -0.83f);
		}
	}

	// =============================================================================================
	// Protected
	// =============================================================================================

	protected override void UpdatePosition(float time)
	{
		_transform.position = PathClass.CalculatePositionLine(_startPosition, _startVelocity, time);
	}

	protected override void CheckCollision(Vector3 oldPosition, Vector3 newPosition)
	{
		// Moves the probe 0.3·CHARACTER_SIZE_MULTIPLIER along the flight direction, so hits
		// register at the projectile's tip.
		newPosition += 0.3f * _startVelocity.normalized * CONST.CHARACTER_SIZE_MULTIPLIER;

		var collider = new TorreNor.Circle(new Vector2(newPosition.x, newPosition.y), 0.25f * CONST.CELL_RADIUS);

		IsCollisionCircleEnemy(collider);
	}

	protected override void Impact(BaseEnemy enemy)
	{
		base.Impact(enemy);

		if (isSuper)
		{
			_damageRadius = 2.1f;
			CameraDebug.Shake();
		}

		if (isSuper)
		{
			GameObject boom = (GameObject) Instantiate(Prefabs.fertelizerEffect[4]);
			boom.transform.parent = transform.parent;
			boom.transform.position = transform.position;

			// The super blast covers 2.1 cell radii at twice the normal damage.
			Boom.MakeDamage(transform.position, 2.1f * CONST.CELL_RADIUS, _damage * 2f, true);
			ComicsText.Appearance(transform.position, COMICS_TEXT.KABOOM);
		}
		else
		{
			// Normal impact: splash of 1.4 cell radii with effect id 0 and burn on.
			MakeSplashDamage(0, true);
		}

		// Restores the radius set in Init.
		_damageRadius = 1.4f;
		GameObject.Destroy(gameObject);
	}
}
