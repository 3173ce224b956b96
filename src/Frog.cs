/*
 * Runs a frog helper as a chain of phases: LateUpdate adds frame time and, when the current clip
 * ends, calls NextPhase, which leaves the old phase, steps _phase up by one and plays the clip
 * with that index. Appearance starts the chain, and reaching JUMP_START places the frog on a
 * random free node. A press during an idle phase lets StartSpecial pick an edible enemy, which the
 * tongue pulls in and destroys. JUMP_END frees the node and destroys the frog. _phase, _time and
 * animLength are shared by all these steps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Frog : InputElementBase
{
	/// <summary>
	/// Indexed by (int)_phase, so its order has to match FROG_PHASE; Init reads exactly twelve
	/// entries.
	/// </summary>
	private string[] animName = new string[] {
		"jump_start",
		"idle",
		"idle2",
		"idle3",
		"spc_start",
		"spc_loop",
		"spc_end",
		"spc_loop2",
		"spit",
		"spit_end",
		"jump_end",
		"victory"
	};
	
	private FROG_PHASE _phase = FROG_PHASE.NO;
	/// <summary>
	/// Idle clips left; each idle end decrements it, and at zero the frog stops idling.
	/// </summary>
	private int _visibleCount = 5;
	/// <summary>
	/// With 1 the chew clip plays once: the decrement reaches 0, the count is reset to 1 and the
	/// phase moves on.
	/// </summary>
	private int _chewCount = 1;

	/// <summary>
	/// Live frogs: raised in Awake, lowered in OnDestroy.
	/// </summary>
	private static int _count = 0;
	public static int Count
	{
		get
		{
			return _count;
		}
	}
	
	public Animation anim;
	public Bonus bonusPrefab;
	public Transform mouth;
	public Transform tongue;
	
	/// <summary>
	/// Seconds per phase clip, 0 when the clip is missing; StartSpecial overwrites the SPECIAL_LOOP
	/// entry for each attack.
	/// </summary>
	private float[] animLength;
	/// <summary>
	/// Seconds into the current phase; the overflow past a clip's end carries into the next phase.
	/// </summary>
	private float _time;
	private Node node;
	
	protected int _currentAnim = -1;
	protected float _curAnimTime;
	protected float _currentAnimPos = -1.0f;
	
	private BaseEnemy _targetEnemy;
	private Vector3 _targetEnemyScale;
	private Vector2 _target;
	
	public AudioClip jumpSound;
	public AudioClip attackSound;
	public AudioClip chewSound;
	public AudioClip splitSound;
	private AudioSource _audio;

	public override void Awake()
	{
		base.Awake();
		Init();
		++_count;
		transform.localScale *= CONST.CHARACTER_SIZE_MULTIPLIER;
		// Shows an idle pose while _phase is still NO; nothing advances until Appearance.
		PlayAnim((int)FROG_PHASE.IDLE_1, 0.0f);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		--_count;
	}

	public void Appearance()
	{
		NextPhase();
	}
	
	public void Init()
	{
		animLength = new float[12];
		for (byte i = 0; i < 12; ++i)
		{
			if (anim[animName[i]])
			{
				animLength[i] = anim[animName[i]].length;
			}
			else
			{
				animLength[i] = 0.0f;
			}
		}
		
		AddAudio();
	}
	
	public void LateUpdate()
	{
		// On the first paused frame the clip position is saved and the clip stopped; later paused
		// frames skip this because the saved value is no longer negative.
		if (GameLogic.isPause)
		{
			if (anim != null)
			{
				if (_currentAnimPos < 0.0f)
				{
					if (_currentAnim >= 0)
					{
						_currentAnimPos = anim[animName[_currentAnim]].time;
					}
					else
					{
						_currentAnimPos = 0.0f;
					}
					
					anim.Stop();
				}
			}
			
			return;
		}

		if (anim != null)
		{
			// First unpaused frame: resume from the saved position, then mark it cleared.
			if (_currentAnimPos >= 0.0f)
			{
				PlayAnim(_currentAnim, _currentAnimPos);
				_currentAnimPos = -1.0f;
			}
		}
		
		_time += Time.deltaTime;
		// E.g. a 1.0 s clip with _time at 1.03 leaves 0.03 s, which the next clip starts from.
		if (_time >= animLength[_currentAnim])
		{
			_time -= animLength[_currentAnim];
			NextPhase();
		}
		
		if (_phase == FROG_PHASE.SPECIAL_LOOP)
		{
			// Tongue length follows time*(1-time), zero at both ends and largest halfway; e.g. |d|
			// = 2 at time 0.5 gives 0.25*2*15 = 7.5 before dividing out the frog's own scale.
			// 57.29578 converts radians to degrees.
			Vector2 d = _target - (Vector2) mouth.position;
			float time = _time / animLength[_currentAnim];
			tongue.localScale = new Vector3(0.54f, 1.0f, time * (1.0f - time) * d.magnitude * 15.0f) / CONST.CHARACTER_SIZE_MULTIPLIER;
			tongue.position = mouth.position;
			tongue.eulerAngles = new Vector3(Mathf.Atan2(d.y, d.x) * 57.29578f, 270.0f, 90.0f);
			if (time > 0.5f)
			{
				// For the second half 4t(1-t) falls from 1 to 0 (t = 0.75 gives 0.75), moving the
				// enemy from its target spot toward the mouth while shrinking it; the vertical
				// term turns the collider center back into a transform height.
				time = time * (1.0f - time) * 4.0f;
				_targetEnemy.transform.position = ((Vector3) _target + Vector3.up * (_targetEnemy.transform.position.y - _targetEnemy.GetCollider().center.y)) * time + (1.0f - time) * mouth.position;
				_targetEnemy.transform.localScale = _targetEnemyScale * time;
			}
		}
		else
		{
			tongue.localScale = Vector3.zero;
		}
	}
	
	/// <summary>
	/// Called when a clip ends; cases that assign _phase set the phase before the one wanted,
	/// because the common increment follows.
	/// </summary>
	private void NextPhase()
	{
		switch (_phase)
		{
		case FROG_PHASE.NO:
			break;
		case FROG_PHASE.JUMP_START:
			GameLogic.ViewEnemy(GetType());
			break;
		case FROG_PHASE.IDLE_1:
		case FROG_PHASE.IDLE_2:
		case FROG_PHASE.IDLE_3:
			if (--_visibleCount > 0)
			{
				// The cast yields 0, 1 or 2, and 2 whenever Random.value is at least 1/3; the
				// increment below then steps one past it.
				_phase = (FROG_PHASE)(int)Mathf.Min(UnityEngine.Random.value * 6.0f, 2.0f);
			}
			else
			{
				_phase = FROG_PHASE.SPIT_END;
			}
			break;
		case FROG_PHASE.SPECIAL_START:
			// The tongue aims where the enemy's collider center is when the start clip ends.
			_target = _targetEnemy.GetCollider().center;
			break;
		case FROG_PHASE.SPECIAL_LOOP:
			GameLogic.DeathEnemy(_targetEnemy.GetType(), _targetEnemy.pointsMul);
			UnityEngine.Object.Destroy(_targetEnemy.gameObject);
			_targetEnemy = null;
			break;
		case FROG_PHASE.SPECIAL_END:
			break;
		case FROG_PHASE.CHEW_LOOP:
			if (--_chewCount > 0)
			{
				// Stepping back one lets the increment replay CHEW_LOOP.
				_phase -= 1;
			}
			else
			{
				_chewCount = 1;
			}
			break;
		case FROG_PHASE.SPIT_START:
			// The Bonus is parented to the frog's parent, so destroying the frog leaves it.
			Bonus bonus = (Bonus) UnityEngine.Object.Instantiate(bonusPrefab);
			Vector3 position = mouth.position + 0.2f * Vector3.forward;
			position.z = -7.3f;
			bonus.transform.position = position;
			bonus.transform.parent = transform.parent;
			bonus.startSpeed = CONST.CELL_SIZE.y * 7.3f;
			break;
		case FROG_PHASE.SPIT_END:
			break;
		case FROG_PHASE.JUMP_END:
			UnityEngine.Object.Destroy(gameObject);
			if (node != null)
			{
				node.isBusy = false;
			}
			// Returns before the increment, so no clip is played for a destroyed frog.
			return;
		case FROG_PHASE.VICTORY:
			_phase = FROG_PHASE.JUMP_END;
			break;
		}
		
		++_phase;
		// Picks a random free node in rows 5-6, columns 3-10; with none, the frog is removed.
		if (_phase == FROG_PHASE.JUMP_START && Node.all != null)
		{
			List<Node> freeNodes = new List<Node>();
			foreach (Node candidate in Node.all)
			{
				if ((candidate.y == 5 || candidate.y == 6) && (candidate.x > 2 && candidate.x < 11 && !candidate.isBusy))
				{
					freeNodes.Add(candidate);
				}
			}

			if (freeNodes.Count == 0)
			{
				Debug.LogError("FROG: No position");
				UnityEngine.Object.Destroy(gameObject);
				return;
			}
			
			node = freeNodes[UnityEngine.Random.Range(0, freeNodes.Count)];
			node.isBusy = true;
			transform.position = PathClass.NodeToCellBottom(node) - Vector3.forward * 6.5f;
		}
		
		PlayAnim((int)_phase, _time);
		
		if (_phase == FROG_PHASE.JUMP_START)
		{
			PlaySound(FROG_SOUND.JUMP);
		}
		else if (_phase == FROG_PHASE.CHEW_LOOP)
		{
			PlaySound(FROG_SOUND.CHEW);
		}
		else if (_phase == FROG_PHASE.SPIT_END)
		{
			PlaySound(FROG_SOUND.SPLIT);
		}
	}

	protected float PlayAnim(int anim, float time)
	{
		return PlayAnim(anim, time, false);
	}

	/// <summary>
	/// time is in seconds of animLength and is rescaled onto the clip's own length; returns seconds
	/// left. A length of 0 logs, stops playback and sets _currentAnim to -1.
	/// </summary>
	protected virtual float PlayAnim(int anim, float time, bool blend)
	{
		float result = 0.0f;

		if (animLength[anim] > 0.0f)
		{
			if (blend)
			{
			}
			else
			{
				this.anim.Play(animName[anim]);
				this.anim[animName[anim]].time = (time / animLength[anim]) * this.anim[animName[anim]].length;
			}
			
			_currentAnim = anim;
			result = animLength[anim] - time;
		}
		else
		{
			Debug.LogError("NO ANIMATION: " + animName[anim]);
			this.anim.Stop();
			_currentAnim = -1;
		}

		return result;
	}

	private bool HitTest(Vector2 position)
	{
		// Only phases from IDLE_1 to IDLE_3 in enum order can be pressed; the hit circle has
		// squared radius 0.3 (about 0.55) around a point half a cell above the frog.
		if (_phase < FROG_PHASE.IDLE_1 || _phase > FROG_PHASE.IDLE_3)
		{
			return false;
		}

		Vector2 offset = new Vector2(transform.position.x, transform.position.y + 0.5f * CONST.CELL_SIZE.y) - position;
		if (offset.sqrMagnitude > 0.3f)
		{
			return false;
		}
		
		return true;
	}

	public override InputElementBase.PRIORITY priority
	{
		get
		{
			return InputElementBase.PRIORITY.BONUS;
		}
	}

	public override InputElementBase Press(Vector2 position)
	{
		if (base.Press(position) == null || GameLogic.isPause || GameLogic.isEnd)
		{
			return null;
		}
		
		if (HitTest(position))
		{
			if (StartSpecial())
			{
				return this;
			}
		}
		
		return null;
	}

	private bool StartSpecial()
	{
		List<BaseEnemy> edibleEnemies = new List<BaseEnemy>();
		foreach (BaseEnemy baseEnemy in BaseEnemy.all)
		{
			if (baseEnemy.CanEat())
			{
				edibleEnemies.Add(baseEnemy);
			}
		}

		if (edibleEnemies.Count > 0)
		{
			// Result depends on list order: until an enemy farther than 2*CELL_RADIUS appears, the
			// farthest so far is kept; from then on any closer one replaces it. E.g. if
			// 2*CELL_RADIUS were 2, distances 1, 3, 5, 0.5 end with 0.5.
			bool first = true;
			float distance = 0.0f;
			
			foreach (BaseEnemy enemy in edibleEnemies)
			{
				float mag = (enemy.GetCollider().center - (Vector2) mouth.position).magnitude;
				if (first)
				{
					if (mag > 2.0f * CONST.CELL_RADIUS)
					{
						first = false;
						distance = mag;
						_targetEnemy = enemy;
					}
					else if (mag > distance)
					{
						distance = mag;
						_targetEnemy = enemy;
					}
				}
				else if (mag < distance)
				{
					distance = mag;
					_targetEnemy = enemy;
				}
			}
			
			_targetEnemy.StartEat();
			_targetEnemyScale = _targetEnemy.transform.localScale;
			
		}
		else
		{
			// No edible enemy: the press is not claimed and the frog keeps idling.
			return false;
		}
		
		_time = 0.0f;
		_phase = FROG_PHASE.SPECIAL_START;
		PlayAnim((int)_phase, _time);
		PlaySound(FROG_SOUND.ATTACK);

		Vector2 d = _targetEnemy.GetCollider().center - (Vector2) mouth.position;
		// Loop time grows with distance and the clip speed is set so one pass fits it; LateUpdate
		// and the tongue math both read this length.
		animLength[(int)FROG_PHASE.SPECIAL_LOOP] = d.magnitude / 15.0f / CONST.CELL_RADIUS;
		anim[animName[(int)FROG_PHASE.SPECIAL_LOOP]].speed = anim[animName[(int)FROG_PHASE.SPECIAL_LOOP]].length / animLength[(int)FROG_PHASE.SPECIAL_LOOP];

		GameLogic.AddPoints(0, "FROG EAT");

		return true;
	}

	/// <summary>
	/// A single child AudioSource with linear falloff to 20 units; every sound shares it, so a new
	/// one cuts off the last.
	/// </summary>
	private void AddAudio()
	{
		GameObject soundObject = new GameObject("Sound");
		soundObject.transform.parent = transform;
		soundObject.transform.localPosition = Vector3.zero;
		AudioSource audioSource = soundObject.AddComponent<AudioSource>();
		audioSource.maxDistance = 20.0f;
		audioSource.rolloffMode = AudioRolloffMode.Linear;
		_audio = audioSource;
	}

	private void PlaySound(FROG_SOUND sound)
	{
		switch (sound)
		{
		case FROG_SOUND.JUMP:
			if (jumpSound != null)
			{
				_audio.audio.clip = jumpSound;
				_audio.audio.Play();
			}
			break;
		case FROG_SOUND.ATTACK:
			if (attackSound != null)
			{
				_audio.audio.clip = attackSound;
				_audio.audio.Play();
			}
			break;
		case FROG_SOUND.CHEW:
			if (chewSound != null)
			{
				_audio.audio.clip = chewSound;
				_audio.audio.Play();
			}
			break;
		case FROG_SOUND.SPLIT:
			if (splitSound != null)
			{
				_audio.audio.clip = splitSound;
				_audio.audio.Play();
			}
			break;
		}
	}
}
