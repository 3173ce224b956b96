/*
 * A sturdier foot soldier with 3.5 health and a randomized walk time. Its hit box is taller while
 * it is in the air.
 */
using UnityEngine;

public class HeavyInfantry : JumpEnemy 
{
	public override void Init()
	{
		base.Init();
		_healthMax = _health = 3.5f;
		
		// The walk time is (0.85 to 1.15) / 0.5, divided by the difficulty multiplier. With a
		// random value of 0.5 and a multiplier of 1, this gives 2 s per loop.
		animLength[(int)JUMP_ENEMY_ANIM.MOVE] = (1f + (Random.value - 0.5f) * 0.3f) / 0.5f / CONST.JUMP_SPEED_MUL[APvDZ_Progress.complexity + 2];
		anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE]].speed = anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE]].length / animLength[(int)JUMP_ENEMY_ANIM.MOVE];	
	}
	
	public override TorreNor.Box _GetCollider()
	{
		// During JUMP the box reaches 1.5 cells high instead of 1.3.
		if (_phase == JUMP_ENEMY_PHASE.JUMP)
		{
			return new TorreNor.Box(new Vector2(transform.position.x - 0.5f * CONST.CELL_RADIUS, transform.position.y),
			new Vector2(transform.position.x + 0.4f * CONST.CELL_RADIUS, transform.position.y + 1.5f * CONST.CELL_RADIUS));
		}
		else
		{
			return new TorreNor.Box(new Vector2(transform.position.x - 0.5f * CONST.CELL_RADIUS, transform.position.y),
			new Vector2(transform.position.x + 0.4f * CONST.CELL_RADIUS, transform.position.y + 1.3f * CONST.CELL_RADIUS));
		}
	}
}
