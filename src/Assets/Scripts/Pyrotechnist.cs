/*
 * A jumping enemy that carries a rocket. A wick timer counts down in LateUpdate. While the timer
 * is between 0 and -2, the carried item swells, the rocket glows red and sparks fly. At -2 the
 * timer restarts at 10 to 18 s. StartSpecial may set the rocket down on a free cell one column
 * ahead. StartSpecialDeath plays the special death, and NextPhase then explodes the enemy and
 * counts firework achievements.
 */
using UnityEngine;

public class Pyrotechnist : JumpEnemy 
{
	public PyrotechnistRocket rocket;
	
	public Transform[] itemBones;
	
	public ParticleEmitter wick;
	
	public ParticleEmitter fire;
	
	/// <summary>
	/// Seconds until the wick ignites. The value is negative while the wick burns, and MustFire can
	/// shorten it.
	/// </summary>
	float _wickTime;
	
	public Renderer rocketRenderer;
	
	/// <summary>
	/// True while the rocket is still carried. It is cleared once the rocket is placed.
	/// </summary>
	bool _isItem = true;
	
	public AudioClip[] spec_sounds;
	
	public override void Init()
	{
		base.Init();
		_healthMax = _health = 10;
		
		animLength[(int)JUMP_ENEMY_ANIM.MOVE] = (1f + (Random.value - 0.5f) * 0.3f) / 0.6f / CONST.JUMP_SPEED_MUL[APvDZ_Progress.complexity + 2];
		anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE]].speed = anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE]].length / animLength[(int)JUMP_ENEMY_ANIM.MOVE];	
		
		_wickTime = Random.value * 8f + 10f;
	}
	
	public override TorreNor.Box _GetCollider()
	{
		if (_isItem)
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
	
	protected override void StartEscape()
	{
		_phase = JUMP_ENEMY_PHASE.ESCAPE_START;
		PlayAnim((int)JUMP_ENEMY_ANIM.JUMP_START, _time);
	}
	
	protected override bool StartSpecial()
	{
		if (_isItem && _wickTime > 0f)
		{
			Node rocketNode = null;
			// This finds the first free node on the same row, one column to the right of
			// _nextNode.
			foreach (var n in Node.all)
			{
				if (n.y == _nextNode.y &&
					n.x - 1 == _nextNode.x &&
					!n.isBusy)
				{
					rocketNode = n;
					break;
				}
			}
			
			// Placement needs columns 4 to 8, with a chance of 1 / (x − 3). Column 4 always
			// places, column 5 has a 1/2 chance and column 8 has 1/5.
			if ((rocketNode != null) &&
				(_nextNode.x <= 8 && _nextNode.x >= 4) &&
				(Random.value < 1f / (_nextNode.x - 3f)))
			{
				rocket.node = rocketNode;
				// The node is reserved so that other placements skip it.
				rocketNode.isBusy = true;
				
				_isItem = false;
				
				_phase = JUMP_ENEMY_PHASE.SPECIAL_START;
				
				PlayAnim((int)JUMP_ENEMY_ANIM.SPECIAL_START, _time);
				
				PlaySound(spec_sounds[2]);
				
				return true;
			}
		}
		
		return false;
	}
	
	protected override void StartSpecialEnd()
	{
		base.StartSpecialEnd();
		
		if (rocket != null)
		{
			// The rocket is reparented to the enemy's parent so it stays put when the carrier
			// walks on.
			rocket.transform.parent = transform.parent;
			rocket.renderer.enabled = true;
			rocket.Stay(_nextNode.y);
		}
	}
	
	protected override void StartDeath(bool burn)
	{
		base.StartDeath(burn);
		
		if (_isItem)
		{
			// A carrier that dies still holding the rocket is credited with both kills.
			GameLogic.DeathEnemy(typeof(PyrotechnistRocket), pointsMul);
		}
	}
	
	public void MustFire()
	{
		// A pending countdown drops to 1.5 s. A wick that is already burning is left alone.
		if (_wickTime > 0f) _wickTime = 1.5f;
	}
	
	public override void LateUpdate()
	{
		// Continuous emission is turned off each frame, and sparks come only from the manual Emit
		// below.
		wick.emit = false;
		base.LateUpdate();
		
		// Item updates are skipped while the placement animation plays.
		if (_phase == JUMP_ENEMY_PHASE.SPECIAL_START) return;
		
		if (!_isItem)
		{
			foreach (var b in itemBones)
			{
				b.localScale = Vector3.zero;
			}
		}
		else if (!GameLogic.isPause && _phase <= JUMP_ENEMY_PHASE.JUMP_END)
		{
			// wickLive is true only on the frame the timer crosses zero, so the ignition sound
			// plays once.
			var wickLive = _wickTime > 0f;
			_wickTime -= Time.deltaTime;
			
			if (_wickTime <= -2f)
			{
				_wickTime = Random.value * 8f + 10f;
			}
			else if (_wickTime <= 0f)
			{
				if (wickLive) PlaySound(spec_sounds[0]);
				
				// k runs from 0 to 1 as the timer goes from 0 to -2. k(1 − k)·2 then peaks at 0.5
				// when the timer is -1, which scales the item by 1.5.
				var k = -_wickTime / (2f * 1f);
				k = k * (1f - k) * 2f;
				
				itemBones[0].localScale *= (1f + k);
				
				// The rocket color blends from gray to red by k, but only while the enemy is
				// alive.
				if (_health > 0f) rocketRenderer.material.color = Color.red * k + (1f - k) * Color.gray;

				// There is about a 5% chance per frame to emit one spark.
				if (Random.value < 0.05f) wick.Emit(1);
			}
		}
	}
	
	public bool WickEnabled()
	{
		// True while the wick burns, the enemy is at or before JUMP_END, and the enemy is not on
		// fire.
		return _wickTime < 0f && 
				(_phase <= JUMP_ENEMY_PHASE.JUMP_END) &&
				_burnTime <= 0;
	}
	
	public void StartSpecialDeath()
	{
		_time = 0f;
		_phase = JUMP_ENEMY_PHASE.DEATH_SPECIAL;
		PlayAnim((int)JUMP_ENEMY_ANIM.DEATH_2, 0f);
		
		fire.emit = true;
		SetDefaultEffect();
		UnsetPoisonEffect();
		
		PlaySound(spec_sounds[1]);
		
		// Both the carrier and its rocket are credited here.
		GameLogic.DeathEnemy(this.GetType(), pointsMul);
		GameLogic.DeathEnemy(typeof(PyrotechnistRocket), pointsMul);
	}
	
	protected override void NextPhase(bool blend)
	{
		base.NextPhase(blend);
		
		switch (_phase)
		{
			case JUMP_ENEMY_PHASE.DEATH_SPECIAL:
			{
				Destroy(gameObject);
				// Destroy is deferred until the end of the frame, so the blast can still read the
				// bone position. FIREWORK is incremented once for each unit of the count that
				// Boom.Show returns.
				var count = Boom.Show(itemBones[0].position, 1.3f * CONST.CELL_RADIUS, 5.1f, true, 0, true);
				while (count-- > 0) APvDZ_Progress.IncParam(ACHIEVEMENT.FIREWORK);
			}
			break;
		}
	}
}
