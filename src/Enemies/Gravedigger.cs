/*
 * A jumping enemy that carries a PlateEnemy. While carrying, PlayAnim swaps to the carrying clip
 * variants and the hit box is taller. In columns 6 to 8, StartSpecial may reserve a cell through
 * plate.Prepare. StartSpecialEnd then throws the plate, after which the enemy uses its plain
 * animations. A non-burn death while still carrying credits the plate kill as well.
 */
using UnityEngine;

public class Gravedigger : JumpEnemy 
{
	public PlateEnemy plate;
	
	bool _isItem = true;
	
	public override void Init()
	{
		base.Init();
		_healthMax = _health = 7;
		
		animLength[(int)JUMP_ENEMY_ANIM.MOVE] = (1f + (Random.value - 0.5f) * 0.3f) / 0.6f / CONST.JUMP_SPEED_MUL[APvDZ_Progress.complexity + 2];
		anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE]].speed = anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE]].length / animLength[(int)JUMP_ENEMY_ANIM.MOVE];
		
		// This uses the same formula as the walk, but with its own random draw.
		animLength[(int)JUMP_ENEMY_ANIM.MOVE_2] = (1f + (Random.value - 0.5f) * 0.3f) / 0.6f / CONST.JUMP_SPEED_MUL[APvDZ_Progress.complexity + 2];
		anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE_2]].speed = anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE_2]].length / animLength[(int)JUMP_ENEMY_ANIM.MOVE_2];	
	}
	
	public override TorreNor.Box _GetCollider()
	{
		if (_isItem)
		{
			return new TorreNor.Box(new Vector2(transform.position.x - 0.5f * CONST.CELL_RADIUS, transform.position.y),
			new Vector2(transform.position.x + 0.4f * CONST.CELL_RADIUS, transform.position.y + 1.8f * CONST.CELL_RADIUS));
		}
		else if (!_isItem && _phase == JUMP_ENEMY_PHASE.JUMP)
		{
			return new TorreNor.Box(new Vector2(transform.position.x - 0.5f * CONST.CELL_RADIUS, transform.position.y + 0.3f * CONST.CELL_RADIUS),
			new Vector2(transform.position.x + 0.4f * CONST.CELL_RADIUS, transform.position.y + 1.6f * CONST.CELL_RADIUS));
		}
		else
		{
			return new TorreNor.Box(new Vector2(transform.position.x - 0.5f * CONST.CELL_RADIUS, transform.position.y),
			new Vector2(transform.position.x + 0.4f * CONST.CELL_RADIUS, transform.position.y + 1.3f * CONST.CELL_RADIUS));
		}
	}
	
	protected override float PlayAnim(int anim, float time, bool blend)
	{
		if (_isItem)
		{
			// These offsets map to the carrying variants: 2–5 become 6–9, 12–13 become 14–15, and
			// 16–17 become 18–19. For example, a request for anim 2 plays anim 6.
			if (anim >= 2 && anim <= 5) anim += 4;
			else if (anim >= 12 && anim <= 13) anim += 2;
			else if (anim >= 16 && anim <= 17) anim += 2;
		}
		
		return base.PlayAnim(anim, time, blend);
	}
	
	protected override void StartEscape()
	{
		_phase = JUMP_ENEMY_PHASE.ESCAPE_START;
		PlayAnim((int)JUMP_ENEMY_ANIM.JUMP_START, _time);
	}
	
	protected override bool StartSpecial()
	{
		// The throw chance is 0.45 at column 8, 0.75 at column 7, and certain at column 6.
		if (_isItem && 
			((_nextNode.x == 8 && Random.value < 0.2f * 2.25f) || 
			 (_nextNode.x == 7 && Random.value < 0.75f) ||
			 (_nextNode.x == 6)))
		{
			// Prepare reserves a free cell in column 4 or 5. If there is none, the special is
			// skipped and the plate stays carried.
			if (plate.Prepare()) 
			{
				_isItem = false;
				
				_phase = JUMP_ENEMY_PHASE.SPECIAL_START;
				
				PlayAnim((int)JUMP_ENEMY_ANIM.SPECIAL_START, _time);
				
				return true;
			}
		}
		
		return false;
	}
	
	protected override void StartSpecialEnd()
	{
		base.StartSpecialEnd();
		
		// The plate is detached to the enemy's parent so it flies on its own toward the reserved
		// node.
		plate.transform.parent = transform.parent;
		plate.renderer.enabled = true;
		plate.Throw(_nextNode.y);
	}
	
	protected override void StartDeath(bool burn)
	{
		// On a burn death, the carried plate earns no separate kill credit.
		if (burn) _isItem = false;
		
		base.StartDeath(burn);
		
		if (_isItem)
		{
			GameLogic.DeathEnemy(typeof(PlateEnemy), pointsMul);
		}
	}
	
	public override void OnDestroy()
	{
		base.OnDestroy();
		
		if (_freezeTime > 0f && _isEating)
		{
			APvDZ_Progress.IncParam(ACHIEVEMENT.ICE_GRAVE);
		}
	}
}
