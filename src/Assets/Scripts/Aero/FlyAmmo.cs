/*
 * Controls a tappable flying pickup with two phases. Start resets it to a fixed point on the left
 * edge in the MOVE phase, where it drifts right and bobs on a sine wave. A tap in that phase calls
 * StartAttack, which rebases the motion at the current point and switches to ATTACK: it keeps its
 * horizontal speed and falls faster and faster. During ATTACK, the first enemy its circle touches
 * takes 1 damage, an effect spawns, and the pickup is destroyed. Update also removes it once it
 * leaves the screen.
 */
using UnityEngine;

public class FlyAmmo : InputElementBase
{
	private	FLY_ENEMY_PHASE _phase;
	private Vector3 _startPosition;

	/// <summary>
	/// Seconds since the current phase began. Both phases compute position from this value and
	/// `_startPosition`.
	/// </summary>
	private float _time;
	private float _moveSpeed;				// cell/s
	private float _flyFrequency;			// Hz
	private float _flyPhase;				// rad
	private float _flyAcceleration;			// cell/s^2

	// visual effect
	public ParticleEmitter effect;			// pickup effect

	public void Start()
	{
		StartMove();
	}

	// update
	public virtual void Update()
	{
		_time += Time.deltaTime;

		// out of screen & timeout
		if (transform.position.y <= -4.5 || transform.position.x > PathClass.XToCellCenterX(13f))
		{
			GameObject.Destroy(gameObject);
		}

		switch (_phase)
		{
			case FLY_ENEMY_PHASE.MOVE:
				Move();
				break;
			case FLY_ENEMY_PHASE.ATTACK:
				Attack();
				break;
		}
	}

	// =============================================================================================
	// MOVE PHASE
	// =============================================================================================

	protected virtual void StartMove()
	{
		// Horizontal speed is 0.45 to 0.55 units per second.
		_moveSpeed = 0.5f * (0.9f + UnityEngine.Random.value * 0.2f);
		_flyFrequency = 0.7f + UnityEngine.Random.value * 0.6f;
		// The random phase from 0 to π stops several pickups from bobbing in step.
		_flyPhase = UnityEngine.Random.value * Mathf.PI;

		_phase = FLY_ENEMY_PHASE.MOVE;
		_time = 0.0f;
		// Every flight starts from the same fixed point, whatever the prefab's position was.
		transform.position = _startPosition = new Vector3(-5.2f, 2.8f, -0.05f);
	}

	private void Move()
	{
		Vector3 oldPosition = transform.position;

		// Position is the start point plus a linear x offset and a vertical bob whose amplitude is
		// a quarter of the cell height.
		transform.position = _startPosition + new Vector3(_moveSpeed * _time, 0.25f * CONST.CELL_SIZE.y * Mathf.Sin(_time * _flyFrequency + _flyPhase), 0.0f);

		Vector3 newPosition = transform.position;
		// Points the sprite along the displacement of this frame.
		SetRotation(newPosition - oldPosition);
	}

	// =============================================================================================
	// ATTACK PHASE
	// =============================================================================================

	protected void StartAttack()
	{
		_phase = FLY_ENEMY_PHASE.ATTACK;
		// Rebases at the current point so the fall continues without a jump.
		_startPosition = transform.position;

		_time = 0.0f;
		// Drop below the tap point is 2·t². For example, after 1 s the pickup is 2 units lower and
		// `_moveSpeed` units further right.
		_flyAcceleration = 2.0f;
	}

	protected void Attack()
	{
		Vector3 oldPosition = transform.position;

		// Horizontal speed is kept from the move phase, with no vertical start speed.
		transform.position = _startPosition + new Vector3(_moveSpeed * _time, -_flyAcceleration * _time * _time, 0.0f);

		Vector3 newPosition = transform.position;
		SetRotation(newPosition - oldPosition);

		if (IsCollision(transform.position).isExist)
		{
			GameObject.Destroy(gameObject);
			return;
		}
	}

	private void SetRotation(Vector3 velocity)
	{
		transform.eulerAngles = new Vector3(0f, 0, CONST.RAD_TO_DEG * Mathf.Atan2(velocity.y, velocity.x));
	}

	// =============================================================================================
	// FX
	// =============================================================================================

	// visual effects
	protected void Boom(Vector3 position)
	{
		if (effect)
		{
			ParticleEmitter pe = (ParticleEmitter) Instantiate(effect);
			pe.transform.position = position;
		}
	}

	// =============================================================================================
	// COLLISION
	// =============================================================================================

	protected TorreNor.IntersectResult IsCollision(Vector3 position)
	{
		// Circle of radius 0.5 world units, not scaled by the cell size.
		var collider = new TorreNor.Circle(new Vector2(position.x, position.y), 0.5f);
		// Stops at the first enemy hit, so one pickup damages at most one enemy.
		foreach (var enemy in BaseEnemy.all)
		{
			var result = enemy.IsCollision(collider);
			if (result.isExist)
			{
				Boom(position);
				enemy.ApplyDamage(1f);
				return result;
			}
		}

		return TorreNor.IntersectResult.noExist;
	}

	// =============================================================================================
	// TOUCH DEVICE
	// =============================================================================================

	private bool HitTest(Vector2 position)
	{
		var diff = new Vector2(transform.position.x, transform.position.y) - position;
		float halfSize = CONST.CELL_SIZE.x * 0.5f;

		// Accepts only taps strictly inside a square of side CELL_SIZE.x around the pickup.
		return (diff.x < halfSize && diff.x > -halfSize && diff.y < halfSize && diff.y > -halfSize);
	}

	public override InputElementBase Press(Vector2 position)
	{
		// Ignores taps once falling, so a second tap cannot restart the attack.
		if (_phase == FLY_ENEMY_PHASE.MOVE)
		{
			if (HitTest(position))
			{
				StartAttack();
				return this;
			}
		}

		return null;
	}
}
