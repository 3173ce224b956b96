/*
 * Dyson is a boss jumping enemy. Its health comes from the boss table and its walk time from
 * GameLogic.dysonSpeed. When a jump ends, StartSpecial lands it and queues idle loops, which
 * NextPhase then counts down. While walking, it sometimes starts a special animation with a sound.
 * On death it either dies for real or retreats, depending on CONST.MUST_BOSS_DIE, and in both
 * cases it starts the win sequence. If it is destroyed while in the death loop or escaping,
 * OnDestroy ends the game as a win.
 */
using UnityEngine;

public class Dyson : JumpEnemy 
{
	public AudioClip[] sounds;
	
	int _idleCount = 0;
	
	/// <summary>
	/// Animation names are indexed by JUMP_ENEMY_ANIM values. Because `new` only hides the base
	/// static field, the animName property below must return this table explicitly.
	/// </summary>
	new protected static readonly string[] _animName = new string[]
	{
		"NO",
		"idle", "mov", "jump_start", "jump", "jump_end", 
		"mov2", "jump_start2", "jump2", "jump_end2", "spc",
		"NO",
		"at", "at_loop", "at2", "at_loop2",
		"death", "death_loop",
		"death2", "death_loop2",
	};
	
	protected override string[] animName
	{
		get
		{
			return _animName;
		}
	}
	
	public override void Init()
	{
		base.Init();
		_healthMax = _health = GameLogic.GetBossHealth(BOSS_TYPE.DYSON);
		
		// One walk loop lasts 1 / dysonSpeed seconds, so a speed of 0.5 gives 2 s. The clip speed
		// is then scaled to fit that time, for example a 1 s clip plays at 0.5.
		animLength[(int)JUMP_ENEMY_ANIM.MOVE] = 1f / GameLogic.dysonSpeed;
		
		anim[animName[(int)JUMP_ENEMY_ANIM.MOVE]].speed = anim[animName[(int)JUMP_ENEMY_ANIM.MOVE]].length / animLength[(int)JUMP_ENEMY_ANIM.MOVE];
	}
	
	public override TorreNor.Box _GetCollider()
	{
		return new TorreNor.Box(new Vector2(transform.position.x - 0.5f * CONST.CELL_RADIUS, transform.position.y),
		new Vector2(transform.position.x + 0.3f * CONST.CELL_RADIUS, transform.position.y + 2 * CONST.CELL_RADIUS));
	}
	
	protected override bool StartSpecial()
	{
		if (_phase == JUMP_ENEMY_PHASE.JUMP_END) 
		{
			_currentNode = _nextNode;
			
			_phase = JUMP_ENEMY_PHASE.LAND_END;
			
			PlayAnim(1, _time);
			
			// NextPhase pre-decrements this counter and replays idle while it stays above zero.
			// Starting from 6, idle plays here once and five more times before base.NextPhase
			// runs.
			_idleCount = 6;
			
			return true;
		}
		else if (_phase == JUMP_ENEMY_PHASE.MOVE_TO_CELL && Random.value <= 0.2f)
		{
			_phase = JUMP_ENEMY_PHASE.SPECIAL_START;
			
			PlayAnim((int)JUMP_ENEMY_ANIM.SPECIAL_START, _time);
			
			PlaySound(sounds[1]);
			
			return true;
		}
		
		return false;
	}
	
	protected override void StartSpecialEnd()
	{
		_phase = JUMP_ENEMY_PHASE.SPECIAL_END;
		
		NextPhase(false);
	}
	
	protected override void NextPhase(bool blend)
	{
		if (_phase == JUMP_ENEMY_PHASE.LAND_END)
		{
			if (--_idleCount > 0)
			{
				PlayAnim(1, _time);
				return;
			}
		}
		else if (_phase == JUMP_ENEMY_PHASE.JUMP)
		{
			// Leaving the jump phase means landing, so the heavy impact sound and camera shake
			// happen here.
			PlaySound(sounds[0]);
			CameraDebug.Shake(1.5f);
		}
		
		base.NextPhase(blend);
	}
	
	public override void OnDestroy()
	{
		base.OnDestroy();
		
		// The game ends as a win only when the boss is destroyed during the death loop or the
		// escape.
		if (_phase == JUMP_ENEMY_PHASE.DEATH_LOOP || _phase == JUMP_ENEMY_PHASE.ESCAPE) GameLogic.GameOver(true);
	}
	
	protected override void StartDeath(bool burn)
	{
		if (CONST.MUST_BOSS_DIE(BOSS_TYPE.DYSON, GameLogic.locationNumber, GameLogic.levelNumber))
		{
			base.StartDeath(false);
		}
		else
		{
			// This is the retreat branch. The walk animation goes back to its natural clip speed.
			// If walk is playing, _time is rescaled so the position in the clip is kept: _time 1,
			// animLength 2 and clip length 3 give t 0.5, so _time becomes 1.5.
			_retireStarted = true;
			_idleCount = 0;
			
			if (_currentAnim == (int)JUMP_ENEMY_ANIM.MOVE)
			{
				var t = _time / animLength[_currentAnim];
				_time = t * anim[animName[(int)JUMP_ENEMY_ANIM.MOVE]].length;
			}
			animLength[(int)JUMP_ENEMY_ANIM.MOVE] = anim[animName[(int)JUMP_ENEMY_ANIM.MOVE]].length;
			anim[animName[(int)JUMP_ENEMY_ANIM.MOVE]].speed = 1f;
		}
		
		Enemies.StartWin();
	}
}
