/*
 * Drives a grid-walking enemy through a phase state machine: Appearance puts it on a start node or
 * starts a descent, and PhaseUpdate moves it each frame by interpolating between _currentNode and
 * _nextNode with coef = _time / current animation length. NextPhase picks the next phase each time
 * that length has passed. At end nodes it attacks a Fertilizer target, switches target or escapes;
 * death and burning play out before the object is destroyed. All live instances sit in the static
 * list all, ordered by priority and row, and that order sets each enemy's z depth. Slowdown,
 * freeze and poison are accepted only in some phases.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Declaration order matters: CanCollide, IsDescent, Slowdown, Freeze, Poison, CanEat, IsOnShelf
/// and PumpkinCollide compare phases with &lt; and &lt;=, so every phase before CHANGE_START counts
/// as landing, walking, jumping or special.
/// </summary>
public enum JUMP_ENEMY_PHASE {LAND_START, LAND_LOOP, LAND_END, MOVE_IN_CELL, MOVE_TO_CELL, JUMP_START, JUMP, JUMP_END, SPECIAL_START, SPECIAL_END, CHANGE_START, CHANGE, CHANGE_END, ATTACK_START, ATTACK_LOOP, ESCAPE_START, ESCAPE, DEATH_START, DEATH_LOOP, NO, DEATH_SPECIAL, ATTACK_1 = (int)JUMP_ENEMY_ANIM.MOVE, MOVE_OUT_CELL = (int)JUMP_ENEMY_ANIM.JUMP_END, DEATH_END = (int)JUMP_ENEMY_ANIM.DEATH};
/// <summary>
/// Values index _animName and animLength and are passed to PlayAnim as bytes.
/// </summary>
public enum JUMP_ENEMY_ANIM {LAND_LOOP, LAND_END, MOVE, JUMP_START, JUMP, JUMP_END, MOVE_2, JUMP_START_2, JUMP_2, JUMP_END_2, SPECIAL_START, SPECIAL_END, ATTACK, ATTACK_LOOP, ATTACK_2, ATTACK_LOOP_2, DEATH, DEATH_LOOP, DEATH_2, DEATH_LOOP_2};

public class JumpEnemy : BaseEnemy
{
	/// <summary>
	/// Same order as JUMP_ENEMY_ANIM; Init reads all 20 entries, and clips missing on the model get
	/// length 0.
	/// </summary>
	protected static readonly string[] _animName = {"land_loop", "land_end", "mov", "jump_start", "jump", "jump_end", "mov2", "jump_start2", "jump2", "jump_end2", "spc_start", "spc_end", "at", "at_loop", "at2", "at_loop2", "death", "death_loop", "death2", "death_loop2"};

	/// <summary>
	/// 255 means no front lane has been picked yet; the first front appearance picks 0..2 at
	/// random.
	/// </summary>
	private static byte _prevStartPosition = 255;
	/// <summary>
	/// Back appearances alternate lanes, so the first one gets lane 1, then 0, 1 and so on.
	/// </summary>
	private static byte _prevBackStartPosition = 0;

	public static void Add(JumpEnemy enemy)
	{
		Add(enemy, true);
	}

	public int priority;
	/// <summary>
	/// Reads _currentNode, so an enemy must have a node before Add or Resort sorts it.
	/// </summary>
	public override int GetY()
	{
		return _currentNode.y;
	}

	/// <summary>
	/// Keeps all ordered by priority, then row. With front the scan runs from the end and inserts
	/// after the last entry that has lower priority, or equal priority and a row no greater.
	/// Otherwise it runs from the start and inserts before the first entry with higher priority, or
	/// equal priority and a row no smaller. Sort then rewrites every z from the new order.
	/// </summary>
	public static void Add(JumpEnemy enemy, bool front)
	{
		if (front)
		{
			int i = all.Count - 1;
			for (; i >= 0; i--)
			{
				JumpEnemy other = all[i];
				if ((other.GetY() <= enemy.GetY() && other.priority <= enemy.priority) || other.priority < enemy.priority)
				{
					break;
				}
			}

			all.Insert(i + 1, enemy);
		}
		else
		{
			int i = 0;
			for (; i < all.Count; i++)
			{
				JumpEnemy other = all[i];
				if ((other.GetY() >= enemy.GetY() && other.priority >= enemy.priority) || other.priority > enemy.priority)
				{
					break;
				}
			}

			all.Insert(i, enemy);
		}

		Sort();
	}

	public static void Remove(JumpEnemy enemy)
	{
		all.Remove(enemy);
	}

	/// <summary>
	/// True for enemies that enter from the back start nodes (index + 3). They use shelfNodes[3]
	/// for routing, mirror their x offsets, and attack as soon as they land from a jump.
	/// </summary>
	protected bool _back;

	protected JUMP_ENEMY_PHASE _phase = JUMP_ENEMY_PHASE.NO;
	protected Node _currentNode;
	protected Node _nextNode;

	/// <summary>
	/// Fertilizer slot 0 or 1 that a front enemy heads for and damages.
	/// </summary>
	protected byte _target;

	/// <summary>
	/// Seconds left in the burn-death dissolve, starting at 1. While positive, PhaseUpdate runs
	/// only the burn effect.
	/// </summary>
	protected float _burnTime;
	private Material _burnMat;
	private ParticleEmitter _burnFX;
	/// <summary>
	/// Freeze time held back while the enemy is in a phase where freezing can't start;
	/// StartMoveInCell applies it.
	/// </summary>
	private float _mustSetFreezeEffectTime;
	private Vector3 _startDeathPosition = Vector3.zero;
	private Vector3 _startDeathVelocity = Vector3.zero;

	public static List<JumpEnemy> all = new List<JumpEnemy>();

	/// <summary>
	/// Unregisters from the depth list, stops the burn particles and destroys the per-instance burn
	/// material made in StartDeath.
	/// </summary>
	public override void OnDestroy()
	{
		base.OnDestroy();
		Remove(this);

		if (_burnFX != null)
		{
			_burnFX.emit = false;
		}

		if (_burnMat != null)
		{
			Destroy(_burnMat);
		}
	}

	/// <summary>
	/// Index order becomes depth: the entry at index 3 gets z = -0.3, so later entries have smaller
	/// z.
	/// </summary>
	private static void Sort()
	{
		for (int i = 0; i < all.Count; i++)
		{
			JumpEnemy enemy = all[i];
			Vector3 position = enemy.transform.position;
			position.z = -0.1f * i;
			enemy.transform.position = position;
		}
	}

	/// <summary>
	/// Re-inserting moves this enemy to its new place after its row or node changed.
	/// </summary>
	private void Resort(bool front)
	{
		Remove(this);
		Add(this, front);
	}

	protected override string[] animName {get {return _animName;}}

	/// <summary>
	/// Caches each clip length. JUMP and JUMP_2 are forced to 0.6 s, and their playback speed is
	/// set so the whole clip fits: a 1.2 s clip gets speed 2. _target is Random.value * 2
	/// truncated, so 0 below 0.5 and 1 above.
	/// </summary>
	public override void Init()
	{
		base.Init();

		animLength = new float[animName.Length];
		for (byte i = 0; i < 20; i++)
		{
			if (anim[animName[i]])
			{
				animLength[i] = anim[animName[i]].length;
				switch ((JUMP_ENEMY_ANIM)i)
				{
					case JUMP_ENEMY_ANIM.JUMP:
					case JUMP_ENEMY_ANIM.JUMP_2:
						animLength[i] = 0.6f;
						anim[animName[i]].speed = anim[animName[i]].length / animLength[i];
						break;
				}
			}
			else
			{
				animLength[i] = 0;
			}
		}

		_target = (byte)(Random.value * 2);
	}

	/// <summary>
	/// Needs animLength from Init. Scales the walk clips by speedScale: with speedScale 2, a 1 s
	/// clip lasts 0.5 s and plays at double speed.
	/// </summary>
	public void Start()
	{
		foreach(JUMP_ENEMY_ANIM animation in new JUMP_ENEMY_ANIM[]{JUMP_ENEMY_ANIM.MOVE, JUMP_ENEMY_ANIM.MOVE_2})
		{
			if (anim[animName[(int)animation]])
			{
				animLength[(int)animation] /= speedScale;
				anim[_animName[(int)animation]].speed *= speedScale;
			}
		}
	}

	/// <summary>
	/// A front lane always differs from the previous one: after 0 it picks 1 or 2, after 1 it picks
	/// 0 or 2 (random 0 or 1 doubled), after 2 it picks 0 or 1.
	/// </summary>
	public override void Appearance()
	{
		byte position;
		if (!_back)
		{
			if (_prevStartPosition == 255)
			{
				_prevStartPosition = (byte)(Random.value * 3);
			}
			position = (byte)(Random.value * 2);
			if (_prevStartPosition == 0)
			{
				position ++;
			}
			else if (_prevStartPosition == 1)
			{
				position *= 2;
			}
			_prevStartPosition = position;
		}
		else
		{
			position = _prevBackStartPosition = (byte)(1 - _prevBackStartPosition);
		}
		Appearance(false, position);
	}

	/// <summary>
	/// _time and scale are reset after the start call, and the enemy is parked at x = 20 until the
	/// first PhaseUpdate places it. Add comes last because sorting reads _currentNode, which the
	/// start call sets.
	/// </summary>
	public void Appearance(bool descent, byte position)
	{
		if (!descent)
		{
			StartMoveInCell(Node.startNodes[position + (_back ? 3 : 0)]);
		}
		else
		{
			StartDescent(position);
		}
		_time = 0;
		transform.localScale = Vector3.one * CONST.CHARACTER_SIZE_MULTIPLIER;
		transform.position = Vector3.right * 20;

		Add(this);
	}

	protected override void PhaseUpdate()
	{
		// Burning: the texture offset slides from 0.666 to 0, and the flame effect rises from the
		// collider's bottom edge (_burnTime 1) to its top edge (_burnTime 0), just in front in z.
		// The return keeps the body still.
		if (_burnTime > 0)
		{
			_burnTime -= Time.deltaTime;
			_burnMat.mainTextureOffset = new Vector2(0, 0.666f * _burnTime);
			TorreNor.Box box = GetCollider();
			_burnFX.transform.position = 0.5f * (Vector3)((box.topLeft + box.topRight) * (1 - _burnTime) + (box.bottomLeft + box.bottomRight) * _burnTime) + (transform.position.z - 0.05f) * Vector3.forward;
			if (_burnTime <= 0)
			{
				Destroy(gameObject);
			}

			return;
		}
		else if (_phase != JUMP_ENEMY_PHASE.ESCAPE && _time >= animLength[_currentAnim])
		{
			_time -= animLength[_currentAnim];
			NextPhase();
			return;
		}

		// coef runs from 0 to just under 1 over the current clip. The x offsets are a quarter cell
		// from the cell bottom, mirrored when _back.
		float coef = _time / animLength[_currentAnim];
		switch(_phase)
		{
			case JUMP_ENEMY_PHASE.LAND_START:
				// The sprite grows from zero to full size while falling from _currentNode toward
				// _nextNode.
				transform.localScale = Vector3.one * coef * CONST.CHARACTER_SIZE_MULTIPLIER;
				transform.position = (1 - coef) * (PathClass.NodeToCellBottom(_currentNode) + new Vector3((_back ? -1 : 1) * 0.25f * CONST.CELL_SIZE.x, 0, transform.position.z)) + coef * (PathClass.NodeToCellBottom(_nextNode) + new Vector3((_back ? -1 : 1) * 0.25f * CONST.CELL_SIZE.x, 0, transform.position.z));
				break;
			case JUMP_ENEMY_PHASE.LAND_LOOP:
				transform.position = (1 - coef) * (PathClass.NodeToCellBottom(_currentNode) + new Vector3((_back ? -1 : 1) * 0.25f * CONST.CELL_SIZE.x, 0, transform.position.z)) + coef * (PathClass.NodeToCellBottom(_nextNode) + new Vector3((_back ? -1 : 1) * 0.25f * CONST.CELL_SIZE.x, 0, transform.position.z));
				// Falls through synthetic nodes one row apart, and is destroyed at or below the
				// centre height of row 10 if no real node turned up.
				if (transform.position.y <= PathClass.YToCellCenterY(10))
				{
					Destroy(gameObject);
				}
				break;
			case JUMP_ENEMY_PHASE.MOVE_IN_CELL:
				// Walks across its own cell, from +0.25 to -0.25 cell width, times the direction.
				transform.position = PathClass.NodeToCellBottom(_currentNode) + new Vector3(CONST.CELL_SIZE.x * (0.25f - 0.5f * coef) * (_back ? -1 : 1), 0, transform.position.z);
				break;
			case JUMP_ENEMY_PHASE.MOVE_TO_CELL:
				// Crosses the cell border: from -0.25 in the current cell to +0.25 in the next, so
				// it ends where MOVE_IN_CELL of the next cell starts.
				transform.position = (1 - coef) * (PathClass.NodeToCellBottom(_currentNode) + new Vector3(-0.25f * CONST.CELL_SIZE.x * (_back ? -1 : 1), 0, transform.position.z)) + coef * (PathClass.NodeToCellBottom(_nextNode) + new Vector3(0.25f * CONST.CELL_SIZE.x * (_back ? -1 : 1), 0, transform.position.z));
				break;
			case JUMP_ENEMY_PHASE.JUMP_START:
				transform.position = PathClass.NodeToCellBottom(_currentNode) + new Vector3(-0.25f * CONST.CELL_SIZE.x * (_back ? -1 : 1), 0, transform.position.z);
				break;
			case JUMP_ENEMY_PHASE.JUMP:
				// The same path plus an arc: coef * (coef - 1) is 0 at both ends and -0.25 at coef
				// 0.5, so the offset there is -0.0625 * GRAVITY.y.
				transform.position = (1 - coef) * (PathClass.NodeToCellBottom(_currentNode) + new Vector3(-0.25f * CONST.CELL_SIZE.x * (_back ? -1 : 1), 0, transform.position.z)) + coef * (PathClass.NodeToCellBottom(_nextNode) + new Vector3(0.25f * CONST.CELL_SIZE.x * (_back ? -1 : 1), 0, transform.position.z)) + Vector3.up * 0.25f * CONST.GRAVITY.y * coef * (coef - 1);
				break;
			case JUMP_ENEMY_PHASE.JUMP_END:
				transform.position = PathClass.NodeToCellBottom(_nextNode) + new Vector3(0.25f * CONST.CELL_SIZE.x * (_back ? -1 : 1), 0, transform.position.z);
				break;
			case JUMP_ENEMY_PHASE.SPECIAL_START:
			case JUMP_ENEMY_PHASE.SPECIAL_END:
				break;
			case JUMP_ENEMY_PHASE.CHANGE_START:
				transform.position = PathClass.NodeToCellBottom(_currentNode) + new Vector3(0.25f * CONST.CELL_SIZE.x, 0, transform.position.z);
				break;
			case JUMP_ENEMY_PHASE.CHANGE:

				// Target-change hop between end nodes. Unlike JUMP, the offset is always +0.25,
				// with no _back mirroring.
				transform.position = (1 - coef) * (PathClass.NodeToCellBottom(_currentNode) + new Vector3(0.25f * CONST.CELL_SIZE.x, 0, transform.position.z)) + coef * (PathClass.NodeToCellBottom(_nextNode) + new Vector3(0.25f * CONST.CELL_SIZE.x, 0, transform.position.z)) + Vector3.up * 0.25f * CONST.GRAVITY.y * coef * (coef - 1);
				break;
			case JUMP_ENEMY_PHASE.CHANGE_END:
				transform.position = PathClass.NodeToCellBottom(_nextNode) + new Vector3(0.25f * CONST.CELL_SIZE.x, 0, transform.position.z);
				break;
			case JUMP_ENEMY_PHASE.ESCAPE_START:
				transform.position = PathClass.NodeToCellBottom(_currentNode) + new Vector3(0.25f * CONST.CELL_SIZE.x, 0, transform.position.z);
				break;
			case JUMP_ENEMY_PHASE.ESCAPE:
				// Uses raw _time, not coef. The x offset grows by 2 cells a second. 8t(0.25 - t)
				// is 0 at t = 0 and t = 0.25, peaks at 0.125 cell heights at t = 0.125, then goes
				// negative until the object is destroyed at or below the centre height of row 9.
				transform.position = PathClass.NodeToCellBottom(_currentNode) + new Vector3((0.25f + 2 * _time) * CONST.CELL_SIZE.x, 8 * _time * (0.25f - _time) * CONST.CELL_SIZE.y, transform.position.z);
				if (transform.position.y <= PathClass.YToCellCenterY(9))
				{
					Destroy(gameObject);
				}
				break;
			case JUMP_ENEMY_PHASE.ATTACK_START:
				transform.position = PathClass.NodeToCellBottom(_nextNode) + new Vector3(0.25f * CONST.CELL_SIZE.x * (_back ? -1 : 1), 0, transform.position.z);
				break;
			case JUMP_ENEMY_PHASE.ATTACK_LOOP:
				transform.position = PathClass.NodeToCellBottom(_nextNode) + new Vector3(0.25f * CONST.CELL_SIZE.x, 0, transform.position.z);
				break;
			case JUMP_ENEMY_PHASE.DEATH_START:
				// Starts at rest and falls under GRAVITY.
				transform.position = _startDeathPosition + 0.5f * CONST.GRAVITY * _time * _time;
				break;
			case JUMP_ENEMY_PHASE.DEATH_LOOP:
				// Continues in a straight line at the speed reached at the end of DEATH_START
				// (GRAVITY times the DEATH clip length).
				transform.position = _startDeathPosition + _startDeathVelocity * _time;
				if (transform.position.y <= PathClass.YToCellCenterY(9))
				{
					Destroy(gameObject);
				}
				break;
		}
	}

	private void NextPhase()
	{
		NextPhase(false);
	}

	/// <summary>
	/// Called when the current clip has run out. Each case starts the phase that follows, and
	/// several cases chain through goto so that arrival logic is shared.
	/// </summary>
	protected virtual void NextPhase(bool blend)
	{
		switch(_phase)
		{
			case JUMP_ENEMY_PHASE.LAND_START:
				transform.localScale = Vector3.one * CONST.CHARACTER_SIZE_MULTIPLIER;
				_phase = JUMP_ENEMY_PHASE.LAND_LOOP;
				PlayAnim((byte)JUMP_ENEMY_ANIM.LAND_LOOP, _time);
				_currentNode = _nextNode;
				// Descent steps down one synthetic node per loop, same x, row + 1.
				_nextNode = new Node(_currentNode.x, _currentNode.y + 1, _currentNode.shelf);
				break;
			case JUMP_ENEMY_PHASE.LAND_LOOP:
				_phase = JUMP_ENEMY_PHASE.LAND_LOOP;
				PlayAnim((byte)JUMP_ENEMY_ANIM.LAND_LOOP, _time);
				_currentNode = _nextNode;
				// Stops at the first registered node with matching x and y, and continues from
				// that real node.
				foreach(Node node in Node.all)
				{
					if (node.x == _currentNode.x && node.y == _currentNode.y)
					{
						_currentNode = node;
						_phase = JUMP_ENEMY_PHASE.LAND_END;
						PlayAnim((byte)JUMP_ENEMY_ANIM.LAND_END, _time);
						return;
					}
				}
				_nextNode = new Node(_currentNode.x, _currentNode.y + 1, _currentNode.shelf);
				break;
			case JUMP_ENEMY_PHASE.LAND_END:
				StartMoveInCell(_currentNode);
				break;
			case JUMP_ENEMY_PHASE.MOVE_IN_CELL:
				// A back enemy always uses list 3. A front one uses its target's list and, if that
				// is empty, the other target's list. With no candidates it walks to a synthetic
				// node one column to the left.
				List<Node> nodes = _currentNode.shelfNodes[_back ? 3 : _target];
				if (nodes.Count <= 0 && _target < 2)
				{
					nodes = _currentNode.shelfNodes[1 - _target];
				}
				if (nodes.Count > 0)
				{
					StartMoveToCell(nodes[Random.Range(0, nodes.Count)]);
				}
				else
				{
					StartMoveToCell(new Node(_currentNode.x - 1, _currentNode.y, _currentNode.shelf));
				}
				break;
			case JUMP_ENEMY_PHASE.MOVE_TO_CELL:
				if (!_retireStarted && StartSpecial())
				{
					return;
				}
				// x = -1 is the last column that still counts (Carrot reaching); anything further
				// left removes the enemy.
				if (_nextNode.x < -1)
				{
					Destroy(gameObject);
					break;
				}
				if (_nextNode.x < 0 && (GetType() == typeof(Carrot) || GetType() == typeof(CarrotBox)))
				{
					if (GetType() == typeof(Carrot))
					{
						GameLogic.AddPoints(400, "REACH CARROT");
						Enemies.ReachCarrot();
					}
					else 
					{
						(this as CarrotBox).Reach();
					}
					PlaySound(ENEMY_SOUND.ATTACK);
				}
				// Both values are read before StartMoveInCell overwrites _currentNode and _phase.
				// changedShelf is true only when a jump (reached by goto from JUMP_END) ended on
				// another row, and Resort's front flag is set when the new row is smaller.
				bool changedShelf = _phase == JUMP_ENEMY_PHASE.JUMP_END && _currentNode.y != _nextNode.y;
				bool backward = _currentNode.y > _nextNode.y;
				StartMoveInCell(_nextNode);
				if (changedShelf)
				{
					Resort(backward);
				}
				break;
			case JUMP_ENEMY_PHASE.SPECIAL_START:
				StartSpecialEnd();
				break;
			case JUMP_ENEMY_PHASE.SPECIAL_END:
				// After a special move, continue exactly as if the walk to _nextNode had finished.
				goto case JUMP_ENEMY_PHASE.MOVE_TO_CELL;
			case JUMP_ENEMY_PHASE.JUMP_START:
				_phase = JUMP_ENEMY_PHASE.JUMP;
				PlayAnim((byte)JUMP_ENEMY_ANIM.JUMP, _time);
				break;
			case JUMP_ENEMY_PHASE.JUMP:
				_phase = JUMP_ENEMY_PHASE.JUMP_END;
				PlayAnim((byte)JUMP_ENEMY_ANIM.JUMP_END, _time);
				break;
			case JUMP_ENEMY_PHASE.JUMP_END:
				if (CanAttack())
				{
					if (_back)
					{
						StartAttack();
						SetDefaultEffect();
						return;
					}
					// A front enemy attacks only when it lands on one of the end nodes. It takes
					// that slot as its target if attackable, otherwise hops to the other slot,
					// otherwise escapes. SetDefaultEffect restores the walk clip speeds.
					for(byte i = 0; i < 3; i ++)
					{
						if (_nextNode == Node.endNodes[i])
						{
							_currentNode = _nextNode;
							if (Fertilizer.CanAttack(i))
							{
								_target = i;
								StartAttack();
							}
							else if (Fertilizer.CanAttack((byte)(1 - i)))
							{
								ChangeTarget((byte)(1 - i));
							}
							else
							{
								StartEscape();
							}
							SetDefaultEffect();
							return;
						}
					}
				}
				goto case JUMP_ENEMY_PHASE.MOVE_TO_CELL;
			case JUMP_ENEMY_PHASE.CHANGE_START:
				_phase = JUMP_ENEMY_PHASE.CHANGE;
				PlayAnim((byte)JUMP_ENEMY_ANIM.JUMP, _time);
				break;
			case JUMP_ENEMY_PHASE.CHANGE:
				_phase = JUMP_ENEMY_PHASE.CHANGE_END;
				PlayAnim((byte)JUMP_ENEMY_ANIM.JUMP_END, _time);
				break;
			// Hop finished: the enemy stands on the new end node and attacks it only if that slot
			// can still be hit.
			case JUMP_ENEMY_PHASE.CHANGE_END:
				_currentNode = _nextNode;
				if (Fertilizer.CanAttack(_target))
				{
					StartAttack();
				}
				else
				{
					StartEscape();
				}
				break;
			case JUMP_ENEMY_PHASE.ATTACK_START:
				if (!_back)
				{
					// Without an attack loop clip the enemy lands a single hit and leaves.
					// Otherwise it keeps looping while the target can be hit, moves to the other
					// slot if that one can, and escapes in all other cases.
					if (animLength[(int)JUMP_ENEMY_ANIM.ATTACK_LOOP] <= 0)
					{
						Fertilizer.MakeDamage(_target);
						StartEscape();
					}
					else
					{
						if (_retireStarted)
						{
							StartEscape();
						}
						else if (Fertilizer.CanAttack(_target))
						{
							_phase = JUMP_ENEMY_PHASE.ATTACK_LOOP;
							PlayAnim((byte)JUMP_ENEMY_ANIM.ATTACK_LOOP, _time);
						}
						else
						{
							if (Fertilizer.CanAttack((byte)(1 - _target)))
							{
								ChangeTarget((byte)(1 - _target));
								return;
							}
							else
							{
								StartEscape();
							}
						}
					}
				}
				else
				{
					// Back enemies die after their attack and deal 5.1 damage to the boss.
					StartDeath(false);
					Enemies.ApplyDamageBoss(5.1f);
				}
				break;
			case JUMP_ENEMY_PHASE.ATTACK_LOOP:
				// Each completed loop deals one hit, then goes through the ATTACK_START decision
				// again.
				Fertilizer.MakeDamage(_target);
				PlaySound(ENEMY_SOUND.ATTACK);
				goto case JUMP_ENEMY_PHASE.ATTACK_START;
			case JUMP_ENEMY_PHASE.ESCAPE_START:
				_phase = JUMP_ENEMY_PHASE.ESCAPE;
				PlayAnim((byte)JUMP_ENEMY_ANIM.JUMP, _time);
				break;
			case JUMP_ENEMY_PHASE.DEATH_START:
				// With no death loop clip the object is removed. Otherwise the fall continues with
				// the velocity reached at the end of the DEATH clip.
				if (animLength[(int)JUMP_ENEMY_ANIM.DEATH_LOOP] <= 0)
				{
					Destroy(gameObject);
				}
				else
				{
					_phase = JUMP_ENEMY_PHASE.DEATH_LOOP;
					PlayAnim((byte)JUMP_ENEMY_ANIM.DEATH_LOOP, _time);
					_startDeathPosition = transform.position;
					_startDeathVelocity = CONST.GRAVITY * animLength[(int)JUMP_ENEMY_ANIM.DEATH];
				}
				break;
			case JUMP_ENEMY_PHASE.DEATH_LOOP:
				// Rebases the straight-line fall at the current position, because _time was just
				// reduced by the clip length.
				PlayAnim((byte)JUMP_ENEMY_ANIM.DEATH_LOOP, _time);
				_startDeathPosition = transform.position;
				break;
		}
	}

	protected virtual bool CanAttack() {return !_retireStarted;}

	protected void StartDescent(byte position)
	{
		// Synthetic nodes in column position + 4, rows 0 and 1, with no shelf. The scale starts at
		// zero and grows during LAND_START.
		_currentNode = new Node((byte)(position + 4), 0, null);
		_nextNode = new Node((byte)(position + 4), 1, null);

		transform.localScale = Vector3.zero;
		_phase = JUMP_ENEMY_PHASE.LAND_START;
		PlayAnim((byte)JUMP_ENEMY_ANIM.LAND_LOOP, _time);
	}

	protected void StartMoveInCell(Node node)
	{
		_currentNode = node;
		// A retiring enemy turns to escape at the next cell instead of walking.
		if (_retireStarted)
		{
			StartEscape();
			return;
		}
		// Matches exact types only, so subclasses of Pyrotechnist or Kamikaze are not triggered
		// here.
		if (node.x == 11 && GameLogic.ViewEnemy(GetType()))
		{
			if (GetType() == typeof(Pyrotechnist))
			{
				(this as Pyrotechnist).MustFire();
			}
			if (GetType() == typeof(Kamikaze))
			{
				(this as Kamikaze).wick.MustFire();
			}
		}
		_phase = JUMP_ENEMY_PHASE.MOVE_IN_CELL;
		PlayAnim((byte)JUMP_ENEMY_ANIM.MOVE, _time);

		// _phase is set to MOVE_IN_CELL first, so the held-back freeze reaches base.Freeze instead
		// of being deferred again.
		if (_mustSetFreezeEffectTime >= 0)
		{
			Freeze(_mustSetFreezeEffectTime);
			_mustSetFreezeEffectTime = 0;
		}
	}

	protected virtual void StartMoveToCell(Node node)
	{
		_nextNode = node;
		// Staying on the same shelf means walking; any shelf change is done as a jump.
		if (_currentNode.shelf == _nextNode.shelf)
		{
			_phase = JUMP_ENEMY_PHASE.MOVE_TO_CELL;
			PlayAnim((byte)JUMP_ENEMY_ANIM.MOVE, _time);
		}
		else
		{
			_phase = JUMP_ENEMY_PHASE.JUMP_START;
			PlayAnim((byte)JUMP_ENEMY_ANIM.JUMP_START, _time);
		}
	}

	protected virtual bool StartSpecial()
	{
		return false;
	}

	protected virtual void StartSpecialEnd()
	{
		_phase = JUMP_ENEMY_PHASE.SPECIAL_END;
		PlayAnim((byte)JUMP_ENEMY_ANIM.SPECIAL_END, _time);
	}

	protected virtual void ChangeTarget(byte target)
	{
		_target = target;
		_currentNode = _nextNode;
		_nextNode = Node.endNodes[_target];
		_phase = JUMP_ENEMY_PHASE.CHANGE_START;
		PlayAnim((byte)JUMP_ENEMY_ANIM.JUMP_START, _time);
	}

	protected override void StartAttack()
	{
		base.StartAttack();
		_phase = JUMP_ENEMY_PHASE.ATTACK_START;
		PlayAnim((byte)JUMP_ENEMY_ANIM.ATTACK, _time);
	}

	protected virtual void StartEscape()
	{
		_phase = JUMP_ENEMY_PHASE.ESCAPE_START;
		if (!_back)
		{
			// Front enemies mirror their x scale to face back the way they came.
			transform.localScale = new Vector3(- transform.localScale.x, transform.localScale.y, transform.localScale.z);
		}
		PlayAnim((byte)JUMP_ENEMY_ANIM.JUMP_START, _time);
	}

	protected override void StartDeath(bool burn)
	{
		base.StartDeath(burn);

		if (_phase == JUMP_ENEMY_PHASE.LAND_START)
		{
			transform.localScale = Vector3.one * CONST.CHARACTER_SIZE_MULTIPLIER;
		}

		// Burn death: the body holds on frame 0 of the walk clip, and a new material shows one
		// third of the texture height at offset 0.666. That matches PhaseUpdate at _burnTime 1.
		// The phase is left unchanged, because the burn branch of PhaseUpdate takes over.
		if (burn)
		{
			_burnTime = 1;
			PlayAnim((byte)JUMP_ENEMY_ANIM.MOVE, 0);
			anim[animName[(int)JUMP_ENEMY_ANIM.MOVE]].speed = 0;
			if (anim[animName[(int)JUMP_ENEMY_ANIM.MOVE_2]])
			{
				anim[animName[(int)JUMP_ENEMY_ANIM.MOVE_2]].speed = 0;
			}

			_burnMat = new Material(Prefabs.burnShader);
			_burnMat.mainTexture = Prefabs.burnTexture;
			_burnMat.SetTexture("_BurnTex", smr.sharedMaterial.mainTexture);
			_burnMat.mainTextureScale = new Vector2(1, 0.333f);
			_burnMat.mainTextureOffset = new Vector2(0, 0.666f);

			smr.sharedMaterial = _burnMat;
			foreach(SkinnedMeshRenderer skinnedMesh in smrAdd)
			{
				skinnedMesh.sharedMaterial = _burnMat;
			}

			_burnFX = Instantiate(Prefabs.burnFX) as ParticleEmitter;
			_burnFX.transform.parent = transform.parent;

			return;
		}

		// A synthetic node at row 20, so Resort sorts the corpse by that row.
		_currentNode = new Node(0, 20, null);
		Resort(true);

		_startDeathPosition = transform.position;
		_startDeathVelocity = Vector3.zero;
		_time = 0;
		_phase = JUMP_ENEMY_PHASE.DEATH_START;
		PlayAnim((byte)JUMP_ENEMY_ANIM.DEATH, _time);
	}

	public override bool CanCollide()
	{
		// Collides only before the escape phases, and not while heading into a column left of 0.
		return base.CanCollide() && _phase < JUMP_ENEMY_PHASE.ESCAPE_START && (_nextNode == null || _nextNode.x >= 0);
	}

	public bool IsDescent()
	{
		return _phase <= JUMP_ENEMY_PHASE.LAND_END;
	}

	public override bool Slowdown(float time)
	{
		if (_phase < JUMP_ENEMY_PHASE.CHANGE_START)
		{
			return base.Slowdown(time);
		}
		return false;
	}

	public override void Poison(float time)
	{
		if (_phase < JUMP_ENEMY_PHASE.ESCAPE_START)
		{
			base.Poison(time);
		}
	}

	/// <summary>
	/// Accepted (returns true) in any phase before CHANGE_START. While walking it freezes at once;
	/// in landing, jump or special phases the longest requested time is kept until the next
	/// StartMoveInCell.
	/// </summary>
	public override bool Freeze(float time)
	{
		if (_phase < JUMP_ENEMY_PHASE.CHANGE_START)
		{
			if (_phase == JUMP_ENEMY_PHASE.MOVE_IN_CELL || _phase == JUMP_ENEMY_PHASE.MOVE_TO_CELL)
			{
				return base.Freeze(time);
			}
			else
			{
				_mustSetFreezeEffectTime = Mathf.Max(time, _mustSetFreezeEffectTime);
			}
			return true;
		}
		return false;
	}

	private float[] _animSpeed;

	/// <summary>
	/// Saves the walk clip speeds once, after Start's scaling, so the effects below can restore
	/// them. Index 1 exists only when a MOVE_2 clip does.
	/// </summary>
	private void SaveDefaultValues()
	{
		if (_animSpeed == null)
		{
			if (_animSpeed == null)
			{
				if (animLength[(int)JUMP_ENEMY_ANIM.MOVE_2] > 0)
				{
					_animSpeed = new float[] {anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE]].speed, anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE_2]].speed};
				}
				else
				{
					_animSpeed = new float[] {anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE]].speed};
				}
			}
		}
	}

	protected override void SetSlowdownEffect()
	{
		SaveDefaultValues();
		base.SetSlowdownEffect();
		anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE]].speed = _animSpeed[0] * 0.5f;
		if (animLength[(int)JUMP_ENEMY_ANIM.MOVE_2] > 0)
		{
			anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE_2]].speed = _animSpeed[1] * 0.5f;
		}
	}

	protected override void SetFreezeEffect()
	{
		SaveDefaultValues();
		base.SetFreezeEffect();
		anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE]].speed = 0;
		if (animLength[(int)JUMP_ENEMY_ANIM.MOVE_2] > 0)
		{
			anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE_2]].speed = 0;
		}
	}

	protected override  void SetDefaultEffect()
	{
		base.SetDefaultEffect();
		if (_animSpeed != null)
		{
			anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE]].speed = _animSpeed[0];
			if (animLength[(int)JUMP_ENEMY_ANIM.MOVE_2] > 0)
			{
				anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE_2]].speed = _animSpeed[1];
			}
		}
	}

	/// <summary>
	/// During walking, slowdown forces half speed and takes precedence over freeze, which forces
	/// zero.
	/// </summary>
	protected override float GetCoef()
	{
		float coef = base.GetCoef();
		if (_phase == JUMP_ENEMY_PHASE.MOVE_TO_CELL ||  _phase == JUMP_ENEMY_PHASE.MOVE_IN_CELL)
		{
			if (_slowdownTime > 0)
			{
				coef = 0.5f;
			}
			else if (_freezeTime > 0)
			{
				coef = 0;
			}
		}
		return coef;
	}

	public bool IsOnShelf(Shelf shelf)
	{
		// JUMP_END counts as already standing on the landing shelf, while JUMP itself is on no
		// shelf.
		if ((_phase >= JUMP_ENEMY_PHASE.MOVE_IN_CELL && _phase <= JUMP_ENEMY_PHASE.JUMP_START) || (_phase > JUMP_ENEMY_PHASE.JUMP_END && _phase <= JUMP_ENEMY_PHASE.SPECIAL_END))
		{
			return _currentNode.shelf == shelf;
		}
		else if (_phase == JUMP_ENEMY_PHASE.JUMP_END)
		{
			return _nextNode.shelf == shelf;
		}
		return false;
	}

	public override bool PumpkinCollide(Node node)
	{
		if ((_phase >= JUMP_ENEMY_PHASE.MOVE_IN_CELL && _phase <= JUMP_ENEMY_PHASE.JUMP_START) || (_phase > JUMP_ENEMY_PHASE.JUMP_END && _phase <= JUMP_ENEMY_PHASE.SPECIAL_END) || _phase == JUMP_ENEMY_PHASE.ATTACK_START || _phase == JUMP_ENEMY_PHASE.ATTACK_LOOP)
		{
			// True when the enemy's node is within one column and one row of node: (5,2) against
			// (4,3) hits, while (5,2) against (3,2) does not.
			return _currentNode.x <= node.x + 1 && _currentNode.x >= node.x - 1 && _currentNode.y <= node.y + 1 && _currentNode.y >= node.y - 1;
		}
		else if (_phase == JUMP_ENEMY_PHASE.JUMP_END)
		{
			return _nextNode.x <= node.x + 1 && _nextNode.x >= node.x - 1 && _nextNode.y <= node.y + 1 && _nextNode.y >= node.y - 1;
		}
		return false;
	}

	public override bool CanEat()
	{
		return base.CanEat() && _phase < JUMP_ENEMY_PHASE.ATTACK_START;
	}

	public override void StartEat()
	{
		base.StartEat();
		// Freezes whatever clip is playing while the enemy is being eaten.
		anim[animName[_currentAnim]].speed = 0;
	}
}
