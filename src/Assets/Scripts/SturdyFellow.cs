/*
 * A slow flying enemy with 10 health and a speed of 0.6 ±20%, scaled by difficulty. Only the first
 * move animation is timed to half a cell per loop.
 */
using UnityEngine;

public class SturdyFellow : BirdEnemy
{
	public override void Init()
	{
		base.Init();
		_healthMax = _health = 10;
		
		_speed = 0.6f * (1f + (Random.value - 0.5f) * 2f * 0.2f) * CONST.FLY_SPEED_MUL[APvDZ_Progress.complexity + 2];
		
		animLength[(int)BIRD_ENEMY_PHASE.MOVE] = 0.5f * CONST.CELL_SIZE.x / _speed;
		anim[animName[(int)BIRD_ENEMY_PHASE.MOVE]].speed = anim[animName[(int)BIRD_ENEMY_PHASE.MOVE]].length / animLength[(int)BIRD_ENEMY_PHASE.MOVE];
	}
	
	public override void OnDestroy()
	{
		base.OnDestroy();
		// The achievement counts only if the bird was still slowed while eating at the moment it
		// was destroyed.
		if (_slowdownTime > 0f && _isEating)
		{
			APvDZ_Progress.IncParam(ACHIEVEMENT.SLOW_QUICK);
		}
	}
}
