/*
 * A weak foot soldier with 2.5 health. When its attack-start animation finishes, it blows itself
 * up. ApplyDamage checks whether the soldier was landing or throwing before the hit, so that a
 * kill in either state can award an achievement.
 */
using UnityEngine;

public class Infantry : JumpEnemy 
{
	public override void Init()
	{
		base.Init();
		_healthMax = _health = 2.5f;
		
		animLength[(int)JUMP_ENEMY_ANIM.MOVE] = (1f + (Random.value - 0.5f) * 0.3f) / 0.4f / CONST.JUMP_SPEED_MUL[APvDZ_Progress.complexity + 2];
		anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE]].speed = anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE]].length / animLength[(int)JUMP_ENEMY_ANIM.MOVE];	
	}
	
	public override TorreNor.Box _GetCollider()
	{
		return new TorreNor.Box(new Vector2(transform.position.x - 0.4f * CONST.CELL_RADIUS, transform.position.y),
		new Vector2(transform.position.x + 0.4f * CONST.CELL_RADIUS, transform.position.y + 1.0f * CONST.CELL_RADIUS));
	}
	
	protected override void NextPhase(bool blend)
	{
		// The explosion spawns at the soldier's own position and the object is destroyed. Unity
		// defers the destruction to the end of the frame, so base.NextPhase still runs.
		if (_phase == JUMP_ENEMY_PHASE.ATTACK_START)
		{
			Boom.Show(transform.position, 2f * CONST.CELL_RADIUS, 4.1f, false, 0, false);
			Destroy(gameObject);
		}
		
		base.NextPhase(blend);
	}
	
	public override void ApplyDamage(float value, bool burn)
	{
		// These guards make the method skip hits on dead or eating enemies, and ignore ordinary
		// damage once the game is ending.
		if (_health <= 0 || _isEating || (GameLogic.isEnd && value < Enemies.DEATH_DAMAGE)) return;
		
		// Both flags are read before base.ApplyDamage changes the health and phase, so they
		// describe the state at the moment of the killing hit.
		bool wasDescending = (_health > 0 && !_isEating) &&
					(_phase >= JUMP_ENEMY_PHASE.LAND_START && _phase <= JUMP_ENEMY_PHASE.LAND_END);
		
		bool wasThrowing = (_health > 0 && !_isEating) &&
					(_phase == JUMP_ENEMY_PHASE.ATTACK_START);
		
		base.ApplyDamage(value, burn);
		
		if (wasDescending && _health <= 0.0)
		{
			APvDZ_Progress.IncParam(ACHIEVEMENT.DESCENT);
		}
		
		if (wasThrowing && _health <= 0.0)
		{
			APvDZ_Progress.IncParam(ACHIEVEMENT.INFANTRY_GRENADE);
		}
	}
}
