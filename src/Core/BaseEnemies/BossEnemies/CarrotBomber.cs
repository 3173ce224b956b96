/*
 * Runs a flying bomber that enters at the left, flies right, drops one CarrotBox and then arcs
 * away, driven by a switch on _phase in PhaseUpdate; BOMBER_ANIM values select clips in _animName.
 * Init marks the drop slot in descentPosition. MOVE steps _descentIndex through the slots and
 * calls StartDescent on the marked one, which decrements _descentCount so that DESCENT ends in
 * StartEscape. A kill starts a backward arc that ends off the bottom of the field. The bomber
 * never collides or gets eaten, and it stays registered with EnemyDepthSort while it exists.
 */
using UnityEngine;

public enum BOMBER_PHASE
{
	NO = -1,
	MOVE,
	DESCENT,
	ESCAPE,
	DEATH_START,
	DEATH_LOOP,
}

public class CarrotBomber : BaseEnemy
{
	protected static readonly string[] _animName = new string[] { "mov", "at", "death", "death_loop" };
	protected override string[] animName { get { return _animName; } }

	protected float _speed;

	public CARROT_BOX_TYPE boxType;

	protected BOMBER_PHASE _phase = BOMBER_PHASE.NO;
	/// <summary>
	/// Index of the last slot checked during MOVE; -1 means no slot has been checked yet.
	/// </summary>
	private int _descentIndex = -1;
	/// <summary>
	/// One flag per drop slot; a true flag means a box is dropped there.
	/// </summary>
	private bool[] descentPosition = new bool[6];

	private Vector3 _startEscapePosition = Vector3.zero;
	private Vector3 _startEscapeVelocity = Vector3.zero;

	private Vector3 _startDeathPosition = Vector3.zero;
	private Vector3 _startDeathVelocity = Vector3.zero;

	private bool wasView;

	/// <summary>
	/// Drops still to make; when it reaches 0, the end of DESCENT switches to ESCAPE.
	/// </summary>
	int _descentCount;

	private float[] _animSpeed;

	public override void Init()
	{
		base.Init();

		animLength = new float[(int)BOMBER_ANIM.ALL];
		for (byte i = 0; i < (int)BOMBER_ANIM.ALL; i++)
		{
			// A missing clip is stored as length 0.
			if (anim[_animName[i]])
			{
				animLength[i] = anim[_animName[i]].length;
			}
			else
			{
				animLength[i] = 0f;
			}
		}

		// generate the number of amounts of descents
		_descentCount = 1;

		// generate descent position
		for (int i = 0; i < _descentCount; i++)
		{
			int n;
			do
			{
				// The loop rejects n <= 3, so the single drop always lands on slot 4 or 5; already
				// marked slots are also redrawn.
				n = Random.Range(0, 6);
			}
			while (descentPosition[n] || n <= 3);
			descentPosition[n] = true;
		}

		// Health and speed are fixed here, overriding whatever base.Init set.
		_healthMax = _health = 5f;
		_speed = 1.75f;
	}

	public override void Appearance()
	{
		// Starts one column left of the grid and flies right.
		transform.position = new Vector3(PathClass.XToCellCenterX(-1f), PathClass.YToCellBottomY(0f), 0.05f);
		transform.localScale = Vector3.one * CONST.CHARACTER_SIZE_MULTIPLIER;

		// turning on the enemy
		Vector3 scale = transform.localScale;
		// Negating the x scale mirrors the sprite so it faces its direction of travel.
		scale.x *= -1;
		transform.localScale = scale;

		StartMove();

		EnemyDepthSort.AddFly(transform);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		EnemyDepthSort.RemoveFly(transform);
	}

	protected override void PhaseUpdate()
	{
		switch (_phase)
		{
			case BOMBER_PHASE.MOVE:
				transform.position += _speed * Time.deltaTime * CONST.CELL_SIZE.x * Vector3.right * GetCoef();

				// generate descent
				Vector3 position = transform.position;
				if (position.x > PathClass.XToCellCenterX(13f))
				{
					// Removed once it passes column 13 without escaping.
					Destroy(gameObject);
				}

				// Each frame can advance at most one slot. Slot j is checked as the bomber passes
				// the centre x of column j + 3.25; for example, slot 0 is checked between columns
				// 3.25 and 4.25.
				if (position.x > PathClass.XToCellCenterX(_descentIndex + 4.25f))
				{
					if (position.x < PathClass.XToCellCenterX(_descentIndex + 5.25f) && _descentIndex < 5)
					{
						if (descentPosition[++_descentIndex])
						{
							StartDescent((byte)_descentIndex);
						}
					}
				}
				if (!wasView)
				{
					position = transform.position; 
					if (position.x > PathClass.XToCellCenterX(0.0f))
					{
						wasView = true;
						GameLogic.ViewEnemy(GetType());
					}
				}
				break;
			case BOMBER_PHASE.ESCAPE:
				Vector3 oldPosition = transform.position;
				// Subtracting the gravity term curves the path the opposite way from the death
				// arc, and the bomber is destroyed once its y reaches row -2's centre.
				transform.position = _startEscapePosition + _startEscapeVelocity * _time - 0.05f * CONST.GRAVITY * _time * _time * CONST.CELL_SIZE.y;
				SetRotation(transform.position - oldPosition);

				if (transform.position.y >= PathClass.YToCellCenterY(-2f))
				{
					Destroy(gameObject);
				}
				break;

			case BOMBER_PHASE.DESCENT:
				// Waits for the ATTACK clip, then leaves if no drops remain or resumes cruising
				// otherwise.
				if (_time > animLength[(int)BOMBER_ANIM.ATTACK])
				{
					if (_descentCount <= 0)
					{
						StartEscape();
					}
					else
					{
						StartMove();
					}
				}

				// Falls through so the bomber keeps flying right, and the slot check keeps
				// running, while it drops a box.
				goto case BOMBER_PHASE.MOVE;

			case BOMBER_PHASE.DEATH_START:
				if (_time > animLength[(int)BOMBER_ANIM.DEATH_START])
				{
					_phase = BOMBER_PHASE.DEATH_LOOP;
					PlayAnim((int)BOMBER_ANIM.DEATH_LOOP, 0f);
				}
				goto case BOMBER_PHASE.DEATH_LOOP;

			case BOMBER_PHASE.DEATH_LOOP:
				oldPosition = transform.position;
				// Ballistic arc from _startDeathPosition, starting with a backward velocity and
				// adding gravity; it ends below row 9 or on an enemy hit.
				transform.position = _startDeathPosition + _startDeathVelocity * _time + 0.125f * CONST.GRAVITY * _time * _time * CONST.CELL_SIZE.y;
				SetRotation(transform.position - oldPosition);

				if (transform.position.y <= PathClass.YToCellCenterY(9.0f))
				{
					Destroy(gameObject);
				}

				// In this class IsCollisionCircleEnemy always returns noExist, so here the death
				// arc ends only at row 9.
				if (IsCollisionCircleEnemy(new TorreNor.Circle(new Vector2(transform.position.x - 0.2f * CONST.CELL_RADIUS, transform.position.y),
					0.4f * CONST.CELL_RADIUS)).isExist)
				{
					Boom.Show(transform.position, 1.3f * CONST.CELL_RADIUS, 5.1f, true, 0, true);
					CameraDebug.Shake();
					Destroy(gameObject);
				}
				break;
		}
	}

	private void StartMove()
	{
		_phase = BOMBER_PHASE.MOVE;
		_time = 0f;
		PlayAnim((int)BOMBER_ANIM.MOVE, _time);
	}

	private void StartDescent(byte position)
	{
		// Spawns a PILOT_GOOD enemy that must be both a JumpEnemy and a CarrotBox, since both
		// casts are applied to it.
		JumpEnemy carrotBox = (JumpEnemy)Enemies.DescentEnemy(ENEMY_TYPE.PILOT_GOOD);
		carrotBox.Appearance(true, position);
		(carrotBox as CarrotBox).boxType = boxType;

		_time = 0f;
		PlayAnim((int)BOMBER_ANIM.ATTACK, _time);
		_phase = BOMBER_PHASE.DESCENT;
		--_descentCount;
	}

	private void StartEscape()
	{
		_startEscapePosition = transform.position;
		// Leaves at 1.5 times cruise speed.
		_startEscapeVelocity = 1.5f * Vector3.right * _speed * CONST.CELL_SIZE.x;
		_time = 0f;
		PlayAnim((int)BOMBER_ANIM.MOVE, _time);
		_phase = BOMBER_PHASE.ESCAPE;
	}

	protected override void StartDeath(bool burn)
	{
		base.StartDeath(burn);
		_startDeathPosition = transform.position;
		// The death arc starts moving left, opposite to the cruise direction.
		_startDeathVelocity = -Vector3.right * _speed * CONST.CELL_SIZE.x;
		_time = 0f;
		_phase = BOMBER_PHASE.DEATH_START;
		PlayAnim((int)BOMBER_ANIM.DEATH_START, _time);
	}

	public override bool CanCollide()
	{
		return false;
	}

	public override TorreNor.Box _GetCollider()
	{
		// The BOMBER_PHASE order puts MOVE and DESCENT before ESCAPE, so those two share the
		// larger box.
		if (_phase < BOMBER_PHASE.ESCAPE)
		{
			return new TorreNor.Box(
				new Vector2(transform.position.x - 0.6f * CONST.CELL_RADIUS, transform.position.y - 0.2f * CONST.CELL_RADIUS),
				new Vector2(transform.position.x + 0.6f * CONST.CELL_RADIUS, transform.position.y + 0.9f * CONST.CELL_RADIUS));
		}
		return new TorreNor.Box(
			new Vector2(transform.position.x - 0.6f * CONST.CELL_RADIUS, transform.position.y - 0.4f * CONST.CELL_RADIUS),
			new Vector2(transform.position.x + 0.2f * CONST.CELL_RADIUS, transform.position.y + 0.7f * CONST.CELL_RADIUS));
	}

	protected virtual TorreNor.IntersectResult IsCollisionCircleEnemy(TorreNor.Circle collider)
	{
		TorreNor.IntersectResult intersect = TorreNor.IntersectResult.noExist;
		return intersect;
	}

	protected void SetRotation(Vector3 velocity)
	{
		// Frames moving right are skipped. Otherwise the sprite tilts to atan2(-vy, -vx); for
		// example, velocity (-1, -1) gives 45 degrees.
		if (velocity.x > 0f)
		{
			return;
		}

		transform.eulerAngles = new Vector3(0f, 0f, Mathf.Rad2Deg * Mathf.Atan2(-velocity.y, -velocity.x));
	}

	public override bool Slowdown(float time)
	{
		// Slowdown and poison apply only during MOVE and DESCENT.
		if (_phase < BOMBER_PHASE.ESCAPE)
		{
			return base.Slowdown(time);
		}

		return false;
	}

	private void SaveDefaultValues()
	{
		if (_animSpeed == null)
		{
			// Saved once, before the first slowdown halves them, so SetDefaultEffect restores the
			// real defaults.
			_animSpeed = new float[] { anim[animName[(int)BOMBER_ANIM.MOVE]].speed, anim[animName[(int)BOMBER_ANIM.ATTACK]].speed };
		}
	}

	protected override void SetSlowdownEffect()
	{
		SaveDefaultValues();
		base.SetSlowdownEffect();

		anim[animName[(int)BOMBER_ANIM.MOVE]].speed = _animSpeed[0] * 0.5f;
		anim[animName[(int)BOMBER_ANIM.ATTACK]].speed = _animSpeed[1] * 0.5f;
	}

	public override void Poison(float time)
	{
		if (_phase < BOMBER_PHASE.ESCAPE)
		{
			base.Poison(time);
		}
	}

	protected override void SetDefaultEffect()
	{
		base.SetDefaultEffect();

		if (_animSpeed != null)
		{
			anim[animName[(int)BOMBER_ANIM.MOVE]].speed = _animSpeed[0];
			anim[animName[(int)BOMBER_ANIM.ATTACK]].speed = _animSpeed[1];
		}
	}

	protected override float GetCoef()
	{
		float coef = base.GetCoef();
		// While slowed, movement runs at a fixed 0.5 during MOVE and DESCENT.
		if (_slowdownTime > 0f)
		{
			if (_phase == BOMBER_PHASE.MOVE)
			{
				coef = 0.5f;
			}
			else if (_phase == BOMBER_PHASE.DESCENT)
			{
				coef = 0.5f;
			}
		}
		return coef;
	}

	public override bool CanEat()
	{
		return false;
	}

	public override void StartEat()
	{
		base.StartEat();
		anim[animName[_currentAnim]].speed = 0f;
	}
	public override void ApplyDamage(float value, bool burn)
	{
		if (_health <= 0f || _isEating || (GameLogic.isEnd && value < Enemies.DEATH_DAMAGE))
		{
			return;
		}


		// Whether the bomber was slowed is recorded before base.ApplyDamage; a kill while slowed
		// counts toward PILOT_SLOW.
		bool needCheckAchiev = (_health > 0f && !_isEating && _slowdownTime > 0f);
		base.ApplyDamage(value, burn);

		if (needCheckAchiev && _health <= 0)
		{
			APvDZ_Progress.IncParam(ACHIEVEMENT.PILOT_SLOW);
		}
	}
}
