/*
 * Drives a pilot that moves along row 0 from one side and, once its click handler calls
 * StartAttack, drops an ammo object for 75 points and then flies off on a curved path. LateUpdate
 * pauses and resumes the clip with the game and calls PhaseUpdate, which moves the pilot by phase
 * and destroys it once it leaves the field. The depth sorter tracks it from Appearance until
 * OnDestroy.
 */
using System;
using UnityEngine;

public class GoodPilotBase : MonoBehaviour
{
	protected static readonly string[] _animName = new string[2] {
		"mov",
		"at"
	};
	
	protected string[] animName
	{
		get
		{
			return _animName;
		}
	}
	
	protected GOOD_PILOT_PHASE _phase = GOOD_PILOT_PHASE.NO;

	public Animation anim;
	public BaseAmmo ammo;
	
	protected float[] animLength;
	
	/// <summary>
	/// +1 or -1: the pilot moves toward the opposite sign and its sprite is mirrored by it.
	/// </summary>
	protected float _side;
	protected float _speed;
	
	protected float _health;
	protected float _healthMax;
	
	protected float _time;
	protected float _curAnimTime;

	protected int _currentAnim = -1;
	protected float _currentAnimPos = -1.0f;

	private Vector3 _startEscapePosition = Vector3.zero;
	private Vector3 _startEscapeVelocity = Vector3.zero;

	public virtual void Awake()
	{
		Init();
	}

	public virtual void Init()
	{
		animLength = new float[2];
		for (byte i = 0; i < 2; ++i)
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
		
		// Coin flip, which Appearance may override.
		_side = UnityEngine.Random.value <= 0.5f ? -1.0f : 1.0f;
	}

    public void Appearance(bool value)
	{
		if (value)
		{
			_side = -1.0f;
		}
		
		// Starts at the column-12 center x mirrored by _side.
		transform.position = new Vector3(_side * PathClass.XToCellCenterX(12.0f), PathClass.YToCellBottomY(0.0f), 0.05f);
		transform.localScale = Vector3.one * CONST.CHARACTER_SIZE_MULTIPLIER;
		Vector3 localScale = transform.localScale;
		localScale.x *= _side;
		transform.localScale = localScale;
		StartMove();
		EnemyDepthSort.AddFly(transform);
	}
	
	public void OnDestroy()
	{
		EnemyDepthSort.RemoveFly(transform);
	}	

	public void LateUpdate()
	{
		if (anim != null)
		{
			if (GameLogic.isPause)
			{
				if (_currentAnimPos < 0.0f)
				{
					if (_currentAnim >= 0)
					{
						_currentAnimPos = anim[animName[_currentAnim]].time;
					}
					else
					{
						_currentAnimPos = 0.0f;
					}
					
					anim.Stop();
				}
				
				return;
			}

			if (_currentAnimPos >= 0.0f)
			{
				PlayAnim(_currentAnim, _currentAnimPos);
				_currentAnimPos = -1.0f;
			}
		}

		_time += Time.deltaTime;

		PhaseUpdate();
	}
	
	protected void PhaseUpdate()
	{
		switch (_phase)
		{
			case GOOD_PILOT_PHASE.MOVE:
			case GOOD_PILOT_PHASE.ATTACK:
				// The attack ends once its clip's length has elapsed, then the escape starts.
				if (_phase == GOOD_PILOT_PHASE.ATTACK && _time > animLength[1])
				{
					StartEscape();
				}
				// Moves _speed cells per second against _side; past column -2 or 13 it is
				// destroyed.
				transform.position -= _speed * Time.deltaTime * CONST.CELL_SIZE.x * Vector3.right * _side;
				if (transform.position.x < PathClass.XToCellCenterX(-2.0f) || transform.position.x > PathClass.XToCellCenterX(13.0f))
				{
					Destroy(gameObject);
				}
				break;
			case GOOD_PILOT_PHASE.ESCAPE:
				Vector3 prePosition = transform.position;
				// Path from where the attack ended: 1.5 times the move speed in the same direction
				// plus a GRAVITY term in _time squared; e.g. at _time 2 that term is 0.05*4 = 0.2
				// cell heights times GRAVITY.
				transform.position = _startEscapePosition + _startEscapeVelocity * _time - 0.05f * CONST.GRAVITY * _time * _time * CONST.CELL_SIZE.y;
				SetRotation(transform.position - prePosition);
				if (transform.position.y >= PathClass.YToCellCenterY(-2.0f))
				{
					Destroy(gameObject);
				}
				break;
		}
	}
	
	private void StartMove()
	{
		_phase = GOOD_PILOT_PHASE.MOVE;
		_time = 0.0f;
		PlayAnim(0, _time);
	}
		
	public void StartAttack()
	{
		BaseAmmo bomb = (BaseAmmo) UnityEngine.Object.Instantiate(ammo);
		// The bomb starts half a cell ahead and is parented beside the pilot, so it is not
		// destroyed with it.
		bomb.transform.position = transform.position - CONST.CELL_SIZE.x * 0.5f * Vector3.right * _side;
		bomb.transform.parent = transform.parent;
		bomb.Throw(Vector3.zero);
		GameLogic.AddPoints(-75, "BOMB SHOT");

		(bomb as PilotAmmoBase).isPilot = true;

		_time = 0.0f;
		PlayAnim(1, _time);
		_phase = GOOD_PILOT_PHASE.ATTACK;
	}
		
	protected void StartEscape()
	{
		_startEscapePosition = transform.position;
		_startEscapeVelocity = -1.5f * Vector3.right * _speed * CONST.CELL_SIZE.x * _side;
		_time = 0.0f;
		_phase = GOOD_PILOT_PHASE.ESCAPE;
		PlayAnim(0, _time);
	}

	public TorreNor.Box GetCollider()
	{
		return new TorreNor.Box(new Vector2(transform.position.x - 0.8f * CONST.CELL_RADIUS, transform.position.y - 0.4f * CONST.CELL_RADIUS), 
		               new Vector2(transform.position.x + 0.8f * CONST.CELL_RADIUS, transform.position.y + 0.8f * CONST.CELL_RADIUS));
	}

	protected void SetRotation(Vector3 velocity)
	{
		if (velocity.x * _side > 0.0f)
		{
			return;
		}
		
		// Ignores motion along _side, the reverse of travel; otherwise tilts with the motion,
		// mirrored by _side.
		transform.eulerAngles = new Vector3(0.0f, 0.0f, 57.29578f * Mathf.Atan2(-velocity.y * _side, -velocity.x * _side));
	}

	protected float PlayAnim(int anim, float time)
	{
		return PlayAnim(anim, time, false);
	}

	/// <summary>
	/// Unlike the frog's, time is passed to the clip unscaled.
	/// </summary>
	protected virtual float PlayAnim(int anim, float time, bool blend)
	{
		float result = 0.0f;

		if (animLength[anim] > 0.0f)
		{
			if (blend)
			{
			}
			else
			{
				this.anim.Play(animName[anim]);
				this.anim[animName[anim]].time = time;
			}
			
			_currentAnim = anim;
			result = animLength[anim] - time;
		}
		else
		{
			Debug.LogError("NO ANIMATION: " + animName[anim]);
			this.anim.Stop();
			_currentAnim = -1;
		}
		
		return result;
	}
}
