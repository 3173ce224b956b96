/*
 * A flying enemy with 3 health. Its base speed is 1.4, varied by ±20% and scaled by difficulty.
 */
using UnityEngine;

public class Intelligent : BirdEnemy
{
	public override void Init()
	{
		base.Init();
		
		_healthMax = _health = 3;
		
		_speed = 1.4f * (1f + (Random.value - 0.5f) * 2f * 0.2f) * CONST.FLY_SPEED_MUL[APvDZ_Progress.complexity + 2];
		
		// Each move loop is timed to cover a full cell width at this speed.
		animLength[(int)BIRD_ENEMY_PHASE.MOVE] = animLength[(int)BIRD_ENEMY_PHASE.MOVE_2] = CONST.CELL_SIZE.x / _speed;
		
		anim[animName[(int)BIRD_ENEMY_PHASE.MOVE]].speed = anim[animName[(int)BIRD_ENEMY_PHASE.MOVE]].length / animLength[(int)BIRD_ENEMY_PHASE.MOVE];
		anim[animName[(int)BIRD_ENEMY_PHASE.MOVE_2]].speed = anim[animName[(int)BIRD_ENEMY_PHASE.MOVE_2]].length / animLength[(int)BIRD_ENEMY_PHASE.MOVE_2];
	}
}
