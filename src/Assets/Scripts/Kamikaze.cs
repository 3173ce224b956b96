/*
 * A jumping enemy that carries a lit wick. Its walk speed comes from the kamikaze parameters,
 * defaulting to 0.7. When its attack-start animation ends, it explodes at the wick and destroys
 * itself. The wick is disabled for the length of a jump toward column 2, and for one second on a
 * burn death. WickEnabled and FireWick expose the wick state and sound to the KamikazeWick
 * component.
 */
using UnityEngine;

public class Kamikaze : JumpEnemy 
{	
	public KamikazeWick wick;
	
	public AudioClip specSound;
	
	public override void Init()
	{
		base.Init();
		_healthMax = _health = 4.5f;
		
		// A moveSpeed of zero or less falls back to 0.7.
		float speed = (GameLogic.kamikazeParameter.moveSpeed > 0) ? GameLogic.kamikazeParameter.moveSpeed : 0.7f;
		// Example: with speed 0.7, a random value of 0.5 and a multiplier of 1, the loop lasts 0.5
		// / 0.7 ≈ 0.71 s.
		animLength[(int)JUMP_ENEMY_ANIM.MOVE] = 0.5f * (1f + (Random.value - 0.5f) * 0.3f) / speed / CONST.JUMP_SPEED_MUL[APvDZ_Progress.complexity + 2];
		anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE]].speed = anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE]].length / animLength[(int)JUMP_ENEMY_ANIM.MOVE];	
	}
	
	public override TorreNor.Box _GetCollider()
	{
		if (_phase == JUMP_ENEMY_PHASE.JUMP)
		{
			return new TorreNor.Box(new Vector2(transform.position.x - 0.5f * CONST.CELL_RADIUS, transform.position.y + 0.5f * CONST.CELL_RADIUS),
			new Vector2(transform.position.x + 0.4f * CONST.CELL_RADIUS, transform.position.y + 2.1f * CONST.CELL_RADIUS));
		}
		else
		{
			return new TorreNor.Box(new Vector2(transform.position.x - 0.4f * CONST.CELL_RADIUS, transform.position.y),
			new Vector2(transform.position.x + 0.5f * CONST.CELL_RADIUS, transform.position.y + 1.5f * CONST.CELL_RADIUS));
		}
	}
	
	protected override void NextPhase(bool blend)
	{
		if (_phase == JUMP_ENEMY_PHASE.ATTACK_START)
		{
			Boom.Show(wick.transform.position, 2f * CONST.CELL_RADIUS, 4.1f, false, 0, false);
			Destroy(gameObject);
		}
		
		base.NextPhase(blend);
		
		// This is checked after base.NextPhase, so _phase already holds the new phase.
		if (_phase == JUMP_ENEMY_PHASE.JUMP_START && _nextNode.x == 2)
		{
			wick.Disable(animLength[(int)JUMP_ENEMY_ANIM.JUMP]);
		}
	}
	
	public bool WickEnabled()
	{
		// The range check relies on the enum order from MOVE_IN_CELL through JUMP_END. A burning
		// kamikaze has its wick off.
		return (_phase >= JUMP_ENEMY_PHASE.MOVE_IN_CELL && _phase <= JUMP_ENEMY_PHASE.JUMP_END) && _burnTime <= 0;
	}
	
	public void FireWick()
	{
		PlaySound(specSound);
	}
	
	protected override void StartDeath(bool burn)
	{
		base.StartDeath(burn);
		
		if (burn) wick.Disable(1f);
	}
}
