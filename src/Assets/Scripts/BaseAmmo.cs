/*
 * Base class for thrown projectiles. Awake caches the transform, applies the character scale and
 * calls Init, where subclasses set damage and radii. Throw stores the start point and velocity and
 * resets the clock. Each unpaused frame, Update advances the clock and calls UpdatePosition for
 * the subclass trajectory. It retires the projectile when it leaves the board and otherwise calls
 * CheckCollision. The collision helpers scan BaseEnemy.all or Shelf.all and call Impact on a hit.
 * Impact records this ammo's id in the static `ammo` and notifies the firing plant, and subclasses
 * add damage through the splash helpers.
 */
using UnityEngine;

/// <summary>
/// Static `ammo` holds the `ammoId` of the projectile that impacted most recently.
/// AeroEnemy.StartDeath compares it with the box id.
/// </summary>
public class BaseAmmo : MonoBehaviour
{
	// =============================================================================================
	// Public
	// =============================================================================================

	public static int ammo = -1;
	public int ammoId = -1;

	public int wave = -1;

	public void Awake()
	{
		_transform = transform;
		transform.localScale *= CONST.CHARACTER_SIZE_MULTIPLIER;
		// Init runs after `_transform` is cached, because subclass Init methods use it.
		Init();
	}

	public virtual void Throw(Vector2 velocity)
	{
		_time = 0.0f;
		_startPosition = _transform.position;
		// Forces the start depth to -7 whatever the spawn z was.
		_startPosition.z = -7f;
		_startVelocity = new Vector3(velocity.x, velocity.y, 0.0f);
		SetRotation(_startVelocity);
	}

	public virtual void Update()
	{
		// While paused the clock does not advance, so trajectories resume where they stopped.
		if (GameLogic.isPause)
		{
			return;
		}

		_time += Time.deltaTime;
		Vector3 oldPosition = _transform.position;
		UpdatePosition(_time);
		Vector3 newPosition = _transform.position;

		// Limits are column -1 to column 13 horizontally, plus a floor at row 9.
		if (newPosition.x < PathClass.XToCellCenterX(-1f) ||
		    newPosition.x > PathClass.XToCellCenterX(13f) ||
		    newPosition.y < PathClass.YToCellCenterY(9.0f))
		{
			// PeasAmmo is only deactivated, so the object stays reusable. All other ammo is
			// destroyed.
			if (this is PeasAmmo)
			{
				gameObject.SetActive(false);
			}
			else
			{
				GameObject.Destroy(gameObject);
			}

			return;
		}

		// The clock is passed too, for overrides that need it. The default forwards to the
		// two-argument form.
		CheckCollision(oldPosition, newPosition, _time);
	}

	// =============================================================================================
	// Protected
	// =============================================================================================

	protected Transform _transform;

	public float _damage = 0.0f;
	/// <summary>
	/// The splash radius is in cells and gets multiplied by CELL_RADIUS when used.
	/// </summary>
	protected float _damageRadius = 0.0f;
	protected float _radius = 0.0f;

	protected float _time = 0.0f;
	protected Vector3 _startPosition;
	protected Vector3 _startVelocity;

	// visual effect
	public ParticleEmitter effect;

	public BasePlant plant;

	protected virtual void Init()
	{

	}

	protected virtual void SetRotation(Vector3 velocity)
	{
		_transform.eulerAngles = new Vector3(0.0f, 0.0f, CONST.RAD_TO_DEG * Mathf.Atan2(velocity.y, velocity.x));
	}

	protected virtual void UpdatePosition(float time)
	{

	}

	protected virtual void CheckCollision(Vector3 oldPosition, Vector3 newPosition)
	{

	}

	/// <summary>
	/// Default bridge, so subclasses can override whichever signature they need.
	/// </summary>
	protected virtual void CheckCollision(Vector3 oldPosition, Vector3 newPosition, float time)
	{
		CheckCollision(oldPosition, newPosition);
	}

	protected TorreNor.IntersectResult IsCollisionPointEnemy(TorreNor.Segment collider)
	{
		return IsCollisionPointEnemy(collider, false, null);
	}

	/// <summary>
	/// With allEnemies false, stops at the first hit and returns it. `excludeEnemy` is skipped,
	/// which lets a bounced projectile pass through the enemy it just hit.
	/// </summary>
	protected TorreNor.IntersectResult IsCollisionPointEnemy(TorreNor.Segment collider, bool allEnemies, BaseEnemy excludeEnemy)
	{
		TorreNor.IntersectResult result = TorreNor.IntersectResult.noExist;
		foreach (BaseEnemy enemy in BaseEnemy.all)
		{
			if (enemy == excludeEnemy)
			{
				continue;
			}

			result = enemy.IsCollision(collider);
			if (result.isExist)
			{
				// Impact runs for every enemy hit, before the loop decides whether to continue.
				Impact(enemy);

				if (!allEnemies)
				{
					break;
				}
			}
		}

		return result;
	}

	protected TorreNor.IntersectResult IsCollisionPointShelf(TorreNor.Segment collider)
	{
		TorreNor.IntersectResult result = TorreNor.IntersectResult.noExist;
		foreach (Shelf shelf in Shelf.all)
		{
			result = shelf.IsCollision(collider);
			if (result.isExist)
			{
				// Shelf hits pass null, so the plant is not notified.
				Impact(null);
				break;
			}
		}

		return result;
	}

	protected TorreNor.IntersectResult IsCollisionCircleEnemy(TorreNor.Circle collider)
	{
		TorreNor.IntersectResult result = TorreNor.IntersectResult.noExist;
		foreach (BaseEnemy enemy in BaseEnemy.all)
		{
			result = enemy.IsCollision(collider);
			if (result.isExist)
			{
				Impact(enemy);
				// Only the first enemy hit counts.
				return result;
			}
		}

		return result;
	}

	protected TorreNor.IntersectResult IsCollisionCircleShelf(TorreNor.Circle collider)
	{
		TorreNor.IntersectResult result = TorreNor.IntersectResult.noExist;
		foreach (Shelf shelf in Shelf.all)
		{
			result = shelf.IsCollision(collider);
			if (result.isExist)
			{
				Impact(null);
				break;
			}
		}

		return result;
	}

	protected virtual void Impact(BaseEnemy enemy)
	{
		// Records this projectile type as the latest to impact, including shelf hits.
		ammo = ammoId;

		// Only enemy hits from a projectile with a plant report to that plant, with its wave.
		if (enemy != null && plant != null)
		{
			plant.ImpactAmmo(wave);
		}
	}

	protected void MakeDamage(BaseEnemy enemy)
	{
		enemy.ApplyDamage(_damage);
	}

	protected int MakeSplashDamage(bool burn)
	{
		return MakeSplashDamage(0, burn);
	}

	protected int MakeSplashDamage(int boomId, bool burn)
	{
		// Returns the count from Boom.Show. PilotAmmoBase treats it as kills, and TomatoAmmo
		// counts it toward an achievement.
		return Boom.Show(_transform.position, _damageRadius * CONST.CELL_RADIUS, _damage, true, boomId, burn);
	}

	protected void MakeSplashSlowdown()
	{
		foreach (var enemy in BaseEnemy.all)
		{
			// Tests each enemy collider against the splash circle on its own, so every enemy in
			// range is affected.
			if (TorreNor.CollisionClass.GetIntersect(new TorreNor.Circle(_transform.position, _damageRadius * CONST.CELL_RADIUS), enemy.GetCollider()).isExist)
			{
				enemy.Slowdown(4f);
			}
		}
	}

	protected void MakeSplashPoison()
	{
		MakeSplashPoison(1f);
	}

	protected void MakeSplashPoison(float mul)
	{
		foreach (var enemy in BaseEnemy.all)
		{
			if (TorreNor.CollisionClass.GetIntersect(new TorreNor.Circle(_transform.position, _damageRadius * CONST.CELL_RADIUS), enemy.GetCollider()).isExist)
			{
				enemy.Poison(mul);
			}
		}
	}

	protected void MakeSplashFreeze()
	{
		foreach (var enemy in BaseEnemy.all)
		{
			if (TorreNor.CollisionClass.GetIntersect(new TorreNor.Circle(_transform.position, _damageRadius * CONST.CELL_RADIUS), enemy.GetCollider()).isExist)
			{
				enemy.Freeze(3.0f);
			}
		}
	}

	// visual effects
	protected void Effect(Vector3 position)
	{
		// Parents the effect to the projectile's parent, so destroying the projectile does not
		// remove it.
		if (effect)
		{
			ParticleEmitter pe = (ParticleEmitter)Instantiate(effect);
			pe.transform.parent = transform.parent;
			pe.transform.position = position;
		}
	}
}
