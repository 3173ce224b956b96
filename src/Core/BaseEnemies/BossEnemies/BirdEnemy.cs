/*
 * Runs a flying enemy that crosses the field from right to left, driven each frame by a switch on
 * _phase in PhaseUpdate. The phase values are also cast to int to pick clips from animName and
 * animLength. Init records clip lengths and may choose one move cycle after which the bird hovers
 * in a special loop. During that loop Click can knock it into a fall, and the fall checks for hits
 * against JumpEnemy and PlateEnemy instances. Past column 4.5 it dives and tries to hit Fertilizer
 * target 0 or 1 as it crosses rows 4 and 6.
 */
using UnityEngine;

public class BirdEnemy : BaseEnemy
{
	/// <summary>
	/// Phase values cast to int index this array and animLength, so its order must match the
	/// declaration order of BIRD_ENEMY_PHASE.
	/// </summary>
	protected static readonly string[] _animName = new string[] { "mov", "mov2", "spc_start", "spc_loop", "spc_end", "at", "at_loop", "death" };
	protected override string[] animName { get { return _animName; } }

	protected float _speed;

	/// <summary>
	/// Counts completed MOVE cycles and is compared with _specialNumber to pick the cycle that
	/// starts the special.
	/// </summary>
	private int _number;
	public AudioClip specSound;

	protected BIRD_ENEMY_PHASE _phase = BIRD_ENEMY_PHASE.NO;
	private Vector3 _startAttackPosition = Vector3.zero;

	/// <summary>
	/// -1 disables the special, because _number starts at 0 and only increases.
	/// </summary>
	private int _specialNumber = -1;
	/// <summary>
	/// Number of SPECIAL_LOOP clip plays before SPECIAL_END.
	/// </summary>
	private int _specialCount = 3;
	/// <summary>
	/// Makes the first-view report to GameLogic happen only once.
	/// </summary>
	private bool wasView;

	/// <summary>
	/// Original speeds of the move clips, captured on the first slowdown; it stays null until then,
	/// so SetDefaultEffect has nothing to restore before that.
	/// </summary>
	private float[] _animSpeed;

	public override void Init()
	{
		base.Init();

		animLength = new float[animName.Length];
		for (byte i = 0; i < animName.Length; i++)
		{
			// A missing clip is stored as length 0; a zero length later turns off MOVE_2 and the
			// special phases.
			if (anim[animName[i]])
			{
				animLength[i] = anim[animName[i]].length;
			}
			else
			{
				animLength[i] = 0f;
			}
		}

		// Half the time this picks a cycle index from 4 upward; for example, Random.value 0.3
		// gives (int)5.1 + 4 = 9. Otherwise it gives -1, which means no special.
		_specialNumber = (Random.value < 0.5f) ? (int)(Random.value * 17f) + 4 : -1;
	}

	public void Start()
	{
		// Multiplies _speed by speedScale once, when Unity starts the component.
		_speed *= speedScale;
	}

	public override void Appearance()
	{
		// Spawns at the centre of column 13 on the bottom of row 0, with a random z between 0 and
		// -0.5 so that overlapping birds sort apart.
		transform.position = new Vector3(PathClass.XToCellCenterX(13f), PathClass.YToCellBottomY(0f), -0.5f * Random.value);
		StartMove();

		// Undone by RemoveFly in OnDestroy, so the depth sorter drops the transform when the bird
		// is gone.
		EnemyDepthSort.AddFly(transform);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		EnemyDepthSort.RemoveFly(transform);
	}

	private void StartMove()
	{
		_phase = BIRD_ENEMY_PHASE.MOVE;
		_time = 0f;
		PlayAnim((int)BIRD_ENEMY_PHASE.MOVE, _time);
	}

	protected override void StartAttack()
	{
		base.StartAttack();

		_phase = BIRD_ENEMY_PHASE.ATTACK_START;
		PlayAnim((int)_phase, _time);

		// The dive curve is measured from this point. _time is not reset here, so the dive starts
		// from whatever remains of the last move cycle.
		_startAttackPosition = transform.position;

		SetDefaultEffect();
		UnsetPoisonEffect();
	}

	protected override void StartDeath(bool burn)
	{
		// The burn flag is ignored and false is always passed on.
		base.StartDeath(false);
		_time = 0f;
		_phase = BIRD_ENEMY_PHASE.DEATH;
		PlayAnim((int)BIRD_ENEMY_PHASE.DEATH, _time);

		// Clears any dive tilt before the death clip plays.
		transform.rotation = Quaternion.Euler(Vector3.zero);

		SetDefaultEffect();
		UnsetPoisonEffect();
	}

	protected override void PhaseUpdate()
	{
		// A retire request takes effect only in plain MOVE; the other phases carry on with their
		// own state.
		if (_retireStarted)
		{
			if (_phase == BIRD_ENEMY_PHASE.MOVE)
			{
				StartRetire();
				return;
			}
		}

		switch (_phase)
		{
			case BIRD_ENEMY_PHASE.MOVE:
				if (_time >= animLength[(int)_phase])
				{
					// Subtracting the clip length, instead of zeroing the timer, keeps the
					// overshoot so the next clip starts in step.
					_time -= animLength[(int)_phase];

					Vector3 position = transform.position;
					// Once the bird is left of column 4.5 it stops cruising and starts the dive.
					if (position.x < PathClass.XToCellCenterX(4.5f))
					{
						StartAttack();

						return;
					}

					bool enableSpecial = false;
					if (animLength[(int)BIRD_ENEMY_PHASE.SPECIAL_START] > 0) // enable special
					{
						// For example, with _specialNumber 7 the special starts at the end of the
						// eighth cycle, because _number is still 0 at the first check.
						enableSpecial = (_number == _specialNumber);
					}

					_number++;

					if (!enableSpecial)
					{
						// MOVE_2 plays on about 20% of cycles when that clip exists. _phase stays
						// MOVE, so cycle timing still uses MOVE's length.
						PlayAnim((animLength[(int)BIRD_ENEMY_PHASE.MOVE_2] > 0f && Random.value <= 0.2f) ? (int)BIRD_ENEMY_PHASE.MOVE_2 : (int)BIRD_ENEMY_PHASE.MOVE, _time);
					}
					else
					{
						_phase = BIRD_ENEMY_PHASE.SPECIAL_START;
						PlayAnim((int)_phase, _time);

						PlaySound(specSound);
					}
				}
				// Moves left _speed cells per second, scaled by GetCoef. Only this phase moves the
				// bird sideways, so it hovers in place during the special phases.
				transform.position -= _speed * Time.deltaTime * CONST.CELL_SIZE.x * Vector3.right * GetCoef();

				if (!wasView)
				{
					Vector3 position = transform.position;
					if (position.x < PathClass.XToCellCenterX(11.0f))
					{
						wasView = true;
						// A true result forces the special onto the eighth cycle, replacing the
						// random choice.
						if (GameLogic.ViewEnemy(GetType()))
						{
							_specialNumber = 7;
						}
					}
				}

				break;

			case BIRD_ENEMY_PHASE.SPECIAL_START:
				if (_time >= animLength[(int)_phase])
				{
					_time -= animLength[(int)_phase];
					_phase = BIRD_ENEMY_PHASE.SPECIAL_LOOP;
					PlayAnim((int)_phase, _time);
				}
				break;

			case BIRD_ENEMY_PHASE.SPECIAL_LOOP:
				if (_time >= animLength[(int)_phase])
				{
					_time -= animLength[(int)_phase];

					// With _specialCount at 3 the loop clip plays three times: each finished play
					// decrements the count (2, 1, 0), and at 0 the phase moves on to SPECIAL_END.
					if ((--_specialCount) <= 0)
					{
						_phase = BIRD_ENEMY_PHASE.SPECIAL_END;
					}

					PlayAnim((int)_phase, _time);
				}
				break;

			case BIRD_ENEMY_PHASE.SPECIAL_END:
				if (_time >= animLength[(int)_phase])
				{
					_time -= animLength[(int)_phase];
					_phase = BIRD_ENEMY_PHASE.MOVE;
					PlayAnim((int)_phase, _time);
				}
				break;

			case BIRD_ENEMY_PHASE.DEATH:
				// Sinks at half _speed, measured in cell heights, until the death clip finishes.
				transform.position -= 0.5f * _speed * Time.deltaTime * CONST.CELL_SIZE.y * Vector3.up;
				if (_time >= animLength[(int)_phase])
				{
					Destroy(gameObject);
				}
				break;

			case BIRD_ENEMY_PHASE.ATTACK_START:
				if (_time >= animLength[(int)_phase])
				{
					_phase = BIRD_ENEMY_PHASE.ATTACK_LOOP;
					// The loop clip starts at the overshoot past the start clip, so the animation
					// stays continuous.
					PlayAnim((int)_phase, _time - animLength[(int)BIRD_ENEMY_PHASE.ATTACK_START]);
				}
				// Falls through so the dive keeps moving while the start clip plays.
				goto case BIRD_ENEMY_PHASE.ATTACK_LOOP;

			case BIRD_ENEMY_PHASE.ATTACK_LOOP:
				float oldY = transform.position.y;
				// x moves left 2t cells and y drops 4t³ cells from _startAttackPosition. For
				// example, at t = 0.5 the bird is 1 cell left and 0.5 cell lower; at t = 1 it is 2
				// cells left and 4 cells lower. The tilt grows by 60 degrees per second.
				transform.position = _startAttackPosition - 2 * (_time * CONST.CELL_SIZE.x * Vector3.right + 2 * _time * _time * _time * CONST.CELL_SIZE.y * Vector3.up);
				Vector3 angles = transform.rotation.eulerAngles;
				angles.z = 60 * _time;
				transform.rotation = Quaternion.Euler(angles);

				// Comparing the old and new y fires each row check only on the frame the bird
				// crosses that row's centre.
				if (oldY > PathClass.YToCellCenterY(4.0f) &&
					transform.position.y <= PathClass.YToCellCenterY(4.0f))
				{
					if (Fertilizer.CanAttack(0))
					{
						Attack(0);
					}
				}
				else if (oldY > PathClass.YToCellCenterY(6.0f) && transform.position.y <= PathClass.YToCellCenterY(6.0f))
				{
					if (Fertilizer.CanAttack(1))
					{
						Attack(1);
					}
				}

				if (transform.position.y <= PathClass.YToCellCenterY(9.0f))
				{
					Destroy(gameObject);
				}
				break;

			case BIRD_ENEMY_PHASE.PREPEAR_FALL:
				// Waits for the SPECIAL_END clip that StartFall played, then begins the same drop
				// that StartRetire uses.
				if (_time >= animLength[(int)BIRD_ENEMY_PHASE.SPECIAL_END])
				{
					_phase = BIRD_ENEMY_PHASE.START_FALL;
					_time = 0f;
					PlayAnim((int)BIRD_ENEMY_PHASE.ATTACK_START, 0f);
					PlaySound(ENEMY_SOUND.ATTACK);
				}
				break;

			case BIRD_ENEMY_PHASE.START_FALL:
				if (_time >= animLength[(int)BIRD_ENEMY_PHASE.ATTACK_START])
				{
					_phase = BIRD_ENEMY_PHASE.FALL;
					PlayAnim((int)BIRD_ENEMY_PHASE.ATTACK_LOOP, 0f);
				}
				// Falls through so the body moves along the fall curve while the start clip plays.
				goto case BIRD_ENEMY_PHASE.FALL;

			case BIRD_ENEMY_PHASE.FALL:
				// Same curve as the dive, measured from where the fall began. No Fertilizer checks
				// are made here, only collisions with other enemies.
				transform.position = _startAttackPosition - 2 * (_time * CONST.CELL_SIZE.x * Vector3.right + 2 * _time * _time * _time * CONST.CELL_SIZE.y * Vector3.up);
				angles = transform.rotation.eulerAngles;
				angles.z = 60 * _time;
				transform.rotation = Quaternion.Euler(angles);

				if (transform.position.y <= PathClass.YToCellCenterY(9.0f))
				{
					Destroy(gameObject);
				}

				CheckFallCollision();
				break;
		}
	}

	private void Attack(byte target)
	{
		// Target 1 always counts as a hit. Target 0 also hits when target 1 cannot be attacked,
		// and otherwise hits half the time. After a miss the bird keeps diving and may still reach
		// the row 6 check.
		bool miss = true;
		if (target == 0 && !Fertilizer.CanAttack(1))
		{
			miss = false;
		}
		else if (target == 1 || Random.value > 0.5f)
		{
			miss = false;
		}

		if (!miss)
		{
			// Jumps 0.26 s into the death clip, so the death starts partway through.
			_time = 0.26f;
			_phase = BIRD_ENEMY_PHASE.DEATH;
			PlayAnim((int)BIRD_ENEMY_PHASE.DEATH, _time);

			transform.rotation = Quaternion.Euler(Vector3.zero);

			Fertilizer.MakeDamage(target);
			PlaySound(ENEMY_SOUND.DEATH);
		}
	}

	public override TorreNor.Box _GetCollider()
	{
		// These range checks depend on the declaration order of BIRD_ENEMY_PHASE. The falling box
		// is narrower, and the hovering special box is wider and taller.
		if (_phase >= BIRD_ENEMY_PHASE.PREPEAR_FALL && _phase <= BIRD_ENEMY_PHASE.FALL)
		{
			return new TorreNor.Box(
				new Vector2(transform.position.x - 0.4f * CONST.CELL_RADIUS, transform.position.y - 0.4f * CONST.CELL_RADIUS),
				new Vector2(transform.position.x + 0.3f * CONST.CELL_RADIUS, transform.position.y + 0.4f * CONST.CELL_RADIUS));
		}

		if (_phase >= BIRD_ENEMY_PHASE.SPECIAL_START && _phase < BIRD_ENEMY_PHASE.SPECIAL_END)
		{
			return new TorreNor.Box(
				new Vector2(transform.position.x - 0.8f * CONST.CELL_RADIUS, transform.position.y - 0.4f * CONST.CELL_RADIUS),
				new Vector2(transform.position.x + 0.8f * CONST.CELL_RADIUS, transform.position.y + 0.8f * CONST.CELL_RADIUS));
		}

		return new TorreNor.Box(
			new Vector2(transform.position.x - 0.5f * CONST.CELL_RADIUS, transform.position.y - 0.2f * CONST.CELL_RADIUS),
			new Vector2(transform.position.x + 0.5f * CONST.CELL_RADIUS, transform.position.y + 0.4f * CONST.CELL_RADIUS));
	}

	public override bool Slowdown(float time)
	{
		// Slowdown is accepted only in phases declared up to FALL; in later phases it returns
		// false and applies nothing.
		if (_phase <= BIRD_ENEMY_PHASE.FALL)
		{
			return base.Slowdown(time);
		}
		return false;
	}

	public override void Poison(float time)
	{
		// Poison is applied only before the dive or fall phases begin.
		if (_phase < BIRD_ENEMY_PHASE.ATTACK_START)
		{
			Debug.Log("Poison");
			base.Poison(time);
		}
	}

	private void SaveDefaultValues()
	{
		// The speeds are saved only once, so slowing down twice cannot record already halved
		// speeds as the defaults.
		if (_animSpeed == null)
		{
			if (animLength[(int)BIRD_ENEMY_PHASE.MOVE_2] > 0f)
			{
				_animSpeed = new float[] { anim[animName[(int)BIRD_ENEMY_PHASE.MOVE]].speed, anim[animName[(int)BIRD_ENEMY_PHASE.MOVE_2]].speed };
			}
			else
			{
				_animSpeed = new float[] { anim[animName[(int)BIRD_ENEMY_PHASE.MOVE]].speed };
			}
		}
	}

	protected override void SetSlowdownEffect()
	{
		SaveDefaultValues();
		base.SetSlowdownEffect();

		// Halves both move clips, matching the 0.5 movement coefficient that GetCoef uses while
		// the bird is in MOVE.
		anim[animName[(int)BIRD_ENEMY_PHASE.MOVE]].speed = _animSpeed[0] * 0.5f;

		if (animLength[(int)BIRD_ENEMY_PHASE.MOVE_2] > 0f)
		{
			anim[animName[(int)BIRD_ENEMY_PHASE.MOVE_2]].speed = _animSpeed[1] * 0.5f;
		}
	}

	protected override void SetDefaultEffect()
	{
		base.SetDefaultEffect();

		if (_animSpeed != null)
		{
			anim[animName[(int)BIRD_ENEMY_PHASE.MOVE]].speed = _animSpeed[0];

			if (animLength[(int)BIRD_ENEMY_PHASE.MOVE_2] > 0f)
			{
				anim[animName[(int)BIRD_ENEMY_PHASE.MOVE_2]].speed = _animSpeed[1];
			}
		}
	}

	protected override float GetCoef()
	{
		float coef = base.GetCoef();
		// While slowed in MOVE, the coefficient is fixed at 0.5 whatever base.GetCoef returns.
		if (_slowdownTime > 0f && _phase == BIRD_ENEMY_PHASE.MOVE)
		{
			coef = 0.5f;
		}

		return coef;
	}

	public override bool CanCollide()
	{
		return base.CanCollide() && _phase < BIRD_ENEMY_PHASE.DEATH;
	}

	public bool Click(Vector2 position)
	{
		// A click lands only during SPECIAL_LOOP and inside the current collider. On a hit it
		// credits the kill plus 50 points, starts the fall, and returns true.
		if (_phase == BIRD_ENEMY_PHASE.SPECIAL_LOOP)
		{
			if (GetCollider().IsIn(position))
			{
				GameLogic.DeathEnemy(GetType(), pointsMul);
				GameLogic.AddPoints(50, "BIRD CLICK");
				StartFall();
				return true;
			}
		}
		return false;
	}

	private void StartFall()
	{
		_phase = BIRD_ENEMY_PHASE.PREPEAR_FALL;
		_time = 0;
		// The fall curve in FALL is measured from this position.
		_startAttackPosition = transform.position;
		PlayAnim((int)BIRD_ENEMY_PHASE.SPECIAL_END, 0f);

		SetDefaultEffect();
		UnsetPoisonEffect();
	}

	public override void StartRetire()
	{
		Debug.Log("StartRetire");

		// Skips PREPEAR_FALL and drops at once from the current position.
		_phase = BIRD_ENEMY_PHASE.START_FALL;
		_time = 0f;
		PlayAnim((int)BIRD_ENEMY_PHASE.ATTACK_START, 0f);
		PlaySound(ENEMY_SOUND.ATTACK);

		_startAttackPosition = transform.position;


		SetDefaultEffect();
		UnsetPoisonEffect();
	}

	private void CheckFallCollision()
	{
		// Only JumpEnemy instances that are not descending can stop the fall. The first overlap
		// found kills the bird and returns.
		foreach (JumpEnemy jumpEnemy in JumpEnemy.all)
		{
			if (!jumpEnemy.IsDescent())
			{
				if (TorreNor.CollisionClass.GetIntersect(GetCollider(), jumpEnemy.GetCollider()).isExist)
				{
					_time = 0.26f;
					_phase = BIRD_ENEMY_PHASE.DEATH;
					PlayAnim((int)BIRD_ENEMY_PHASE.DEATH, _time);

					transform.rotation = Quaternion.Euler(Vector3.zero);

					PlaySound(ENEMY_SOUND.DEATH);

					// Each unit counted by the explosion's MakeDamage increments the PRIDE
					// achievement once.
					int count = Boom.MakeDamage(transform.position, 1 * CONST.CELL_RADIUS, 5.1f, false);
					while (count-- > 0)
					{
						APvDZ_Progress.IncParam(ACHIEVEMENT.PRIDE);
					}
					return;
				}
			}
		}

		foreach (PlateEnemy plateEnemy in PlateEnemy.all)
		{
			if (plateEnemy.CanCollide())
			{
				if (TorreNor.CollisionClass.GetIntersect(GetCollider(), plateEnemy.GetCollider()).isExist)
				{
					_time = 0.26f;
					_phase = BIRD_ENEMY_PHASE.DEATH;
					PlayAnim((int)BIRD_ENEMY_PHASE.DEATH, _time);

					transform.rotation = Quaternion.Euler(Vector3.zero);

					PlaySound(ENEMY_SOUND.DEATH);

					int count = Boom.MakeDamage(transform.position, 1 * CONST.CELL_RADIUS, 5.1f, false);
					while (count-- > 0)
					{
						APvDZ_Progress.IncParam(ACHIEVEMENT.PRIDE);
					}
					return;
				}
			}
		}
	}

	public override bool CanEat()
	{
		// Cannot be eaten once the dive or fall has begun.
		return base.CanEat() && _phase < BIRD_ENEMY_PHASE.ATTACK_START;
	}

	public override void StartEat()
	{
		base.StartEat();
		// Freezes the current clip while the bird is being eaten.
		anim[animName[_currentAnim]].speed = 0f;
	}

	public override void ApplyDamage(float value, bool burn)
	{
		if (_health <= 0f || _isEating || (GameLogic.isEnd && value < Enemies.DEATH_DAMAGE))
		{
			return;
		}


		// Whether the bird was diving is recorded before base.ApplyDamage runs. A kill during
		// ATTACK_START through ATTACK_LOOP then counts toward NOSEDIVE.
		bool needCheckAchiev = (_health > 0f && !_isEating && _phase >= BIRD_ENEMY_PHASE.ATTACK_START && _phase <= BIRD_ENEMY_PHASE.ATTACK_LOOP);
		base.ApplyDamage(value, burn);

		if (needCheckAchiev && _health <= 0)
		{
			APvDZ_Progress.IncParam(ACHIEVEMENT.NOSEDIVE);
		}
	}
}
