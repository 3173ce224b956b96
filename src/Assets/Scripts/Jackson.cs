/*
 * A jumping enemy with 13 health that switches to a fast mode once its health falls below half.
 * The switch plays a special animation and sound, then shows a flash text. From then on, PlayAnim
 * swaps every walk request to the faster MOVE_2 clip, and StartMoveToCell prefers the neighbour on
 * its own shelf. Achievements are awarded for a kill in fast mode and for destruction while
 * eating.
 */
using UnityEngine;
using System.Collections.Generic;

public class Jackson : JumpEnemy 
{
	/// <summary>
	/// This flag is set once in StartSpecial and is never cleared.
	/// </summary>
	bool _spc = false;
	public AudioClip specSound;
	
	public override void Init()
	{
		base.Init();
		_healthMax = _health = 13;
		
		animLength[(int)JUMP_ENEMY_ANIM.MOVE] = (1f + (Random.value - 0.5f) * 0.3f) / 0.5f / CONST.JUMP_SPEED_MUL[APvDZ_Progress.complexity + 2];
		anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE]].speed = anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE]].length / animLength[(int)JUMP_ENEMY_ANIM.MOVE];	
		
		// MOVE_2 uses the walk formula times 0.4. For example, a 2 s walk becomes 0.8 s.
		animLength[(int)JUMP_ENEMY_ANIM.MOVE_2] = (1f + (Random.value - 0.5f) * 0.3f) / 0.5f * 0.4f / CONST.JUMP_SPEED_MUL[APvDZ_Progress.complexity + 2];
		anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE_2]].speed = anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE_2]].length / animLength[(int)JUMP_ENEMY_ANIM.MOVE_2];	
	}
	
	public override TorreNor.Box _GetCollider()
	{
		return new TorreNor.Box(new Vector2(transform.position.x - 0.4f * CONST.CELL_RADIUS, transform.position.y),
		new Vector2(transform.position.x + 0.2f * CONST.CELL_RADIUS, transform.position.y + 1.4f * CONST.CELL_RADIUS));
	}
	
	protected override float PlayAnim(int anim, float time, bool blend)
	{
		// Once fast mode is on, every request for the normal walk animation plays MOVE_2 instead.
		if (_spc && anim == (int)JUMP_ENEMY_ANIM.MOVE) anim = (int)JUMP_ENEMY_ANIM.MOVE_2;
		
		return base.PlayAnim(anim, time, blend);
	}
	
	protected override bool StartSpecial()
	{
		// With 13 max health, fast mode triggers when health falls below 6.5.
		if (!_spc && _health < 0.5f * _healthMax) 
		{
			_spc = true;
				
			_phase = JUMP_ENEMY_PHASE.SPECIAL_START;
		
			PlayAnim((int)JUMP_ENEMY_ANIM.SPECIAL_START, _time);
			
			PlaySound(specSound);
			
			return true;
		}
		
		return false;
	}
	
	protected override void StartSpecialEnd()
	{
		_phase = JUMP_ENEMY_PHASE.SPECIAL_END;
		
		NextPhase(false);
		
		// A flash text appears one cell above the collider center.
		ComicsText.Appearance(GetCollider().center + CONST.CELL_RADIUS * Vector2.up, COMICS_TEXT.FLASH);
	}
	
	protected override void StartMoveToCell(Node node)
	{
		if (!_spc)
		{
			base.StartMoveToCell(node);
			return;
		}
		
		// The path list is picked by _target. If it is empty, the other list, 1 - _target, is
		// used.
		List<Node> path = _currentNode.shelfNodes[_target];
		if (path.Count <= 0) path = _currentNode.shelfNodes[1 - _target]; //to other place
		
		Node justNeighbour = null;
		// The loop keeps the last node in the path that lies on the current shelf.
		foreach (var n in path)
		{
			if (n.shelf == _currentNode.shelf) justNeighbour = n;
		}
		
		if (justNeighbour != null)
		{
			_nextNode = justNeighbour;
			
			if (_currentNode.shelf == _nextNode.shelf)
			{
				_phase = JUMP_ENEMY_PHASE.MOVE_TO_CELL;
				PlayAnim((int)JUMP_ENEMY_ANIM.MOVE, _time);
			}
			else
			{
				_phase = JUMP_ENEMY_PHASE.JUMP_START;
				PlayAnim((int)JUMP_ENEMY_ANIM.JUMP_START, _time);
			}
		}
		else
		{
			// If no node shares the current shelf, normal movement toward the given node is used.
			base.StartMoveToCell(node);
		}
	}
	
	public override void ApplyDamage(float value, bool burn)
	{
		if (_health <= 0 || _isEating || (GameLogic.isEnd && value < Enemies.DEATH_DAMAGE)) return;
		
		// This is read before the damage is applied, so a killing hit counts only if fast mode was
		// already active.
		bool wasFast = (_health > 0 && !_isEating) && _spc;
		
		base.ApplyDamage(value, burn);
		
		if (wasFast && _health <= 0.0)
		{
			APvDZ_Progress.IncParam(ACHIEVEMENT.FAST_JACKSON);
		}
	}
	
	public override void OnDestroy()
	{
		base.OnDestroy();
		
		if (_isEating)
		{
			APvDZ_Progress.IncParam(ACHIEVEMENT.THRILLER);
		}
	}
}
