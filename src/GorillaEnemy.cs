/*
 * Drives a gorilla enemy holding a liana: it arrives over several move loops, jumps to column 2.25
 * at row 4, attacks Fertilizer 0 or hops to row 6 for Fertilizer 1, then hops to row 9 and is
 * destroyed. PhaseUpdate places it within a phase from _time; when a clip ends NextPhase picks the
 * next phase and plays it. StartAttack and StartEscape only set state for NextPhase to play. Big
 * gorillas, those with a spc_start clip, loop a special five times before attacking.
 */
using System;
using UnityEngine;

public class GorillaEnemy : BaseEnemy
{
	protected static readonly string[] _animName = new string[] {
		"mov",
		"jump_start",
		"jump_end",
		"change",
		"spc_start",
		"spc_loop",
		"at_start",
		"at_end",
		"death",
		"death2",
		"death_loop"
	};
	protected override string[] animName
	{
		get
		{
			return _animName;
		}
	}

	protected GORILLA_PHASE _phase = GORILLA_PHASE.NO;

	public Liana liana;

	private bool _isBig;
	/// <summary>
	/// Fertilizer index (0 or 1), giving row 4 + 2*_target; 2 means leaving.
	/// </summary>
	private int _target;
	private Vector3 _startPosition = Vector3.zero;
	private int _moveLoopCount;
	private int _moveLoopTotalCount;
	private int _specialLoopCount;

	public AudioClip jumpEndSound;
	public AudioClip specSound;

	public bool isBig
	{
		get
		{
			return _isBig;
		}
	}

	public override void Init()
	{
		base.Init();
		animLength = new float[animName.Length];
		for (byte i = 0; i < animName.Length; ++i)
		{
			if (anim[animName[i]])
			{
				animLength[i] = anim[animName[i]].length;
			}
			else
			{
				animLength[i] = 0.0f;
			}
		}

		// Only the big variant has the special clip.
		_isBig = animLength[(int) GORILLA_PHASE.SPECIAL_START] > 0.0f;
		_health = _healthMax = (_isBig ? 10f : 9f);
		// Shortens the move loop by the complexity speed factor and speeds the clip to match; e.g.
		// factor 2 turns a 1 s loop into 0.5 s at speed 2.
		animLength[(int)GORILLA_PHASE.MOVE] /= CONST.OTHER_SPEED_MUL[APvDZ_Progress.complexity + 2];
		anim[_animName[(int)GORILLA_PHASE.MOVE]].speed = anim[_animName[(int)GORILLA_PHASE.MOVE]].length / animLength[(int)GORILLA_PHASE.MOVE];
	}

	public override void Appearance()
	{
		transform.localScale *= CONST.CHARACTER_SIZE_MULTIPLIER;
		transform.position = Vector3.right * 20.0f;
		EnemyDepthSort.AddFly(transform);
		StartMove();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		EnemyDepthSort.RemoveFly(transform);
	}

	protected virtual void StartMove()
	{
		_phase = GORILLA_PHASE.MOVE;
		_time = 0.0f;
		// At least one loop; e.g. small with speedScale 1.5: round(4/1.5) = 3.
		_moveLoopTotalCount = _moveLoopCount = (Mathf.Max(Mathf.RoundToInt((_isBig ? 3f : 4f) / speedScale), 1));
		PlayAnim((int)GORILLA_PHASE.MOVE, _time);
	}

	protected override void PhaseUpdate()
	{
		// Death start clips switch to DEATH_LOOP without taking time off, so the fall keeps its
		// running _time; DEATH_LOOP never ends by time.
		if (_time >= animLength[_currentAnim] && _phase != GORILLA_PHASE.DEATH_LOOP)
		{
			if (_phase == GORILLA_PHASE.DEATH_START || _phase == GORILLA_PHASE.DEATH_START_2)
			{
				_phase = GORILLA_PHASE.DEATH_LOOP;
				PlayAnim((int)_phase, 0.0f);
			}
			else
			{
				_time -= animLength[_currentAnim];
				NextPhase();
			}
		}
		else
		{
			float time = _time / animLength[_currentAnim];
			switch (_phase)
			{
			case GORILLA_PHASE.MOVE:
				if (_isBig)
				{
					// Progress runs from 1 to 0 across all loops; e.g. 3 loops, second half done:
					// (2 - 0.5)/3 = 0.5. Big gorillas drop six rows onto cell (3, 4).
					time = (_moveLoopCount - time) / _moveLoopTotalCount;
					Vector3 pos = PathClass.XYToCellBottom(3.0f, 4.0f) + 6.0f * time * Vector3.up * CONST.CELL_SIZE.y;
					pos.z = transform.position.z;
					transform.position = pos;
				}
				else
				{
					time = (_moveLoopCount - time) / _moveLoopTotalCount;
					// Arc of radius 10*CELL_RADIUS about a point that far above cell (5, 4):
					// offset 0 at progress 0, at progress 1 the angle is 60 degrees, giving (0.87,
					// 0.5)*10*CELL_RADIUS; the body tilts with it.
					float angle = time * Mathf.PI / 3.0f;
					Vector3 pos = PathClass.XYToCellBottom(5.0f, 4.0f) + 10.0f * (Vector3.up + new Vector3(Mathf.Sin(angle), -Mathf.Cos(angle), 0.0f)) * CONST.CELL_RADIUS;
					pos.z = transform.position.z;
					transform.position = pos;
					Vector3 rot = transform.eulerAngles;
					rot.z = 57.29578f * angle;
					transform.eulerAngles = rot;
				}
				break;
			case GORILLA_PHASE.JUMP_START:
				transform.position = (1.0f - time) * _startPosition + time * (PathClass.XYToCellBottom(2.25f, 4.0f) + Vector3.forward * _startPosition.z);
				break;
			case GORILLA_PHASE.JUMP_END:
				break;
			case GORILLA_PHASE.CHANGE:
				// Hops to row (_target - 1)*3 + 6, so 6 for target 1 and 9 for target 2, arching
				// 0.75 cell heights at half time.
				transform.position = (1.0f - time) * _startPosition + time * (PathClass.XYToCellBottom(2.25f, (_target - 1) * 3 + 6) + Vector3.forward * _startPosition.z) + time * (1.0f - time) * CONST.CELL_SIZE.y * 3.0f * Vector3.up;
				break;
			case GORILLA_PHASE.SPECIAL_START:
				break;
			case GORILLA_PHASE.SPECIAL_LOOP:
				break;
			case GORILLA_PHASE.ATTACK_START:
				break;
			case GORILLA_PHASE.ATTACK_END:
				break;
			case GORILLA_PHASE.DEATH_START:
			case GORILLA_PHASE.DEATH_START_2:
			case GORILLA_PHASE.DEATH_LOOP:
				// Falls from where it died; removed at or below the row-9 center.
				transform.position = _startPosition + CONST.GRAVITY * 0.5f * CONST.CELL_SIZE.y * _time * _time;
				if (transform.position.y <= PathClass.YToCellCenterY(9.0f))
				{
					Destroy(gameObject);
				}
				break;
			}
		}
	}

	private void NextPhase()
	{
		switch (_phase)
		{
		case GORILLA_PHASE.MOVE:
			if (--_moveLoopCount <= 0)
			{
				// After the last loop the liana is released to the parent; clearing the field
				// stops a second release.
				_startPosition = transform.position;
				_phase = GORILLA_PHASE.JUMP_START;
				if (liana != null)
				{
					liana.transform.parent = transform.parent;
					liana.enabled = true;
					liana = null;
				}
			}
			break;
		case GORILLA_PHASE.JUMP_START:
			_startPosition = transform.position = PathClass.XYToCellBottom(2.25f, 4.0f + _target * 2.0f) + Vector3.forward * _startPosition.z;
			_phase = GORILLA_PHASE.JUMP_END;
			CameraDebug.Shake();
			PlaySound(jumpEndSound);
			break;
		case GORILLA_PHASE.JUMP_END:
			if (!_retireStarted)
			{
				// Fertilizer 0 is attacked when possible, only half the time if Fertilizer 1 is
				// also attackable; otherwise the gorilla hops toward row 6.
				if (Fertilizer.CanAttack(0) && (!Fertilizer.CanAttack(1) || UnityEngine.Random.value < 0.5f))
				{
					StartAttack();
				}
				else
				{
					_target = 1;
					_phase = GORILLA_PHASE.CHANGE;
					_startPosition = transform.position;
				}
			}
			else
			{
				StartEscape();
			}
			break;
		case GORILLA_PHASE.CHANGE:
			if (_target == 2)
			{
				Destroy(gameObject);
			}
			else if (!_retireStarted && Fertilizer.CanAttack(1))
			{
				StartAttack();
			}
			else
			{
				StartEscape();
			}
			break;
		case GORILLA_PHASE.SPECIAL_START:
			_specialLoopCount = 5;
			_phase = GORILLA_PHASE.SPECIAL_LOOP;
			break;
		case GORILLA_PHASE.SPECIAL_LOOP:
			if (--_specialLoopCount <= 0)
			{
				_phase = GORILLA_PHASE.ATTACK_START;
			}
			break;
		case GORILLA_PHASE.ATTACK_START:
			// Damage lands when the attack start clip ends.
			Fertilizer.MakeDamage((byte) _target);
			base.StartAttack();
			_phase = GORILLA_PHASE.ATTACK_END;
			break;
		case GORILLA_PHASE.ATTACK_END:
			_target = 2;
			_phase = GORILLA_PHASE.CHANGE;
			break;
		case GORILLA_PHASE.DEATH_START:
			_phase = GORILLA_PHASE.DEATH_LOOP;
			break;
		case GORILLA_PHASE.DEATH_START_2:
			_phase = GORILLA_PHASE.DEATH_LOOP;
			break;
		case GORILLA_PHASE.DEATH_LOOP:
			break;
		}
		
		// Plays the chosen phase from leftover _time.
		PlayAnim((int)_phase, _time);
	}

	private void StartEscape()
	{
		_target = 2;
		_phase = GORILLA_PHASE.CHANGE;
		_startPosition = transform.position;
	}

	public override void StartRetire()
	{
		base.StartRetire();
		if (_isBig)
		{
			GameLogic.AddPoints(358, "KILL BIG GORILLA");
		}
		else
		{
			GameLogic.AddPoints(275, "KILL GORILLA");
		}
	}

	protected override void StartAttack()
	{
		if (_retireStarted)
		{
			StartEscape();
			return;
		}

		_startPosition = transform.position = PathClass.XYToCellBottom(2.25f, 4.0f + _target * 2.0f) + Vector3.forward * _startPosition.z;
		if (_isBig)
		{
			_phase = GORILLA_PHASE.SPECIAL_START;
			PlaySound(specSound);
		}
		else
		{
			_phase = GORILLA_PHASE.ATTACK_START;
		}
	}

	protected override void StartDeath(bool burn)
	{
		base.StartDeath(burn);
		if (_isBig)
		{
			GameLogic.AddPoints(358, "KILL BIG GORILLA");
		}
		else
		{
			GameLogic.AddPoints(275, "KILL GORILLA");
		}

		// Dying during MOVE uses the second death clip.
		if (_phase == GORILLA_PHASE.MOVE)
		{
			_phase = GORILLA_PHASE.DEATH_START_2;
		}
		else
		{
			_phase = GORILLA_PHASE.DEATH_START;
		}

		_startPosition = transform.position;
		_time = 0.0f;
		PlayAnim((int)_phase, _time);
		if (liana != null)
		{
			liana.transform.parent = transform.parent;
			liana.enabled = true;
			liana = null;
			
			if (BaseAmmo.ammo == 55) {
				APvDZ_Progress.IncParam(ACHIEVEMENT.CUT_LIANE);
			}
		}
	}

	public override TorreNor.Box _GetCollider()
	{
		if (_phase == GORILLA_PHASE.MOVE)
		{
			return new TorreNor.Box(new Vector2(transform.position.x - 0.5f * CONST.CELL_RADIUS, transform.position.y), 
			               new Vector2(transform.position.x + 0.5f * CONST.CELL_RADIUS, transform.position.y + 1.8f * CONST.CELL_RADIUS));
		}

		return new TorreNor.Box(new Vector2(transform.position.x - 0.4f * CONST.CELL_RADIUS, transform.position.y),
		               new Vector2(transform.position.x + 0.4f * CONST.CELL_RADIUS, transform.position.y + 1.2f * CONST.CELL_RADIUS));
	}

	public override bool CanCollide()
	{
		// Stops colliding from ATTACK_END on, by enum order, and while leaving.
		return base.CanCollide() && _phase < GORILLA_PHASE.ATTACK_END && _target < 2;
	}

	public override bool CanEat()
	{
		return base.CanEat() && _phase < GORILLA_PHASE.ATTACK_START;
	}

	public override void StartEat()
	{
		base.StartEat();
		// Freezes the current clip while being eaten.
		anim[animName[_currentAnim]].speed = 0.0f;
		if (liana != null)
		{
			liana.transform.parent = transform.parent;
			liana.enabled = true;
			liana = null;
		}
	}
	
	public override bool PumpkinCollide(Node node)
	{
		if (_phase >= GORILLA_PHASE.JUMP_END)
		{
			// Only from JUMP_END on, and only the node at column 2 of its target row.
			return node.x == 2 && node.y == 4 + _target * 2;
		}
		return false;
	}
}
