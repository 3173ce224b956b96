/*
 * Runs a shooter plant as a timed phase machine whose phase index also selects the animation clip
 * in `_animName`. LateUpdate advances `_time` through UpdatePhase, and NextPhase moves from idle
 * through aiming, attack, attack loop and attack end into reload, then wraps back to idle. Player
 * input enters through Aim and Shot, which only act in the aim phases. NextPhase spends ammo,
 * spawns bullets and drives the reload bar in `ammoInfo`. A shot's point cost is charged per wave
 * and refunded once when that wave's ammo first hits. Gadgets add damage, ammo and shorter
 * reloads.
 */
using UnityEngine;
using System.Collections.Generic;


public class BasePlant : MonoBehaviour
{
	public  const float SIZE = 0.8f;
	protected const float FACING_RIGHT_ANGLE_PART = 0.85f;

	public Transform[] upgrade;
	public UPGRADE_ENTITY upgradeEntity = UPGRADE_ENTITY.FERTILIZER;
	
	public PlantParameter param;
	public Animation anim;
	protected byte _attackLoopCount;
	private byte _reloadLoopCount;
	protected bool _mustShot;
	protected BubleText _buble;
	protected PLANT_PHASE _phase = PLANT_PHASE.NO;
	protected int _wave;
	
	/// <summary>
	/// Hit box relative to the plant's position: x from −1.5 to 0.75 cell radii, y from −0.75 to
	/// 1.25.
	/// </summary>
	protected Rect _hitRect=new Rect(-CONST.CELL_RADIUS*1.5f,-CONST.CELL_RADIUS*0.75f,CONST.CELL_RADIUS*2.25f,CONST.CELL_RADIUS*2.0f);
	protected Vector2 _aimPosition=Vector2.zero;

	public PLANT_PHASE phase { get { return _phase; } }
	protected float _time;
	public AudioClip relSound;
	protected int _upgradeValue;

	public GameObject glow;
	private int _gadgetLevel;

	/// <summary>
	/// Order must match PLANT_PHASE: `(byte)_phase` indexes this array and `param.phaseLength`.
	/// </summary>
	protected static readonly string[] _animName=new string[]{"idle", "at_start", "aim_loop", "at", "at_loop"
		, "at_end", "rel_start", "rel_loop", "rel_end", "victory"};
	public BaseAmmo ammo;
	public AmmoInfo ammoInfo;
	public Transform mouth;
	public Transform head_;
	
	protected float _chargeTime;
	protected float _maxChargeTime;

	protected int _ammoCount;
	protected int _maxAmmoCount;

	protected Material mat;
	
	public AudioClip deathSound;
	public AudioClip attackSound;
	protected bool _canBuble=true;

	protected AudioSource _audio;

	public GameObject[] gadgets;
	
	public virtual void Init()
	{
		for(byte i = 0; i < _animName.Length; i++)
		{
			if(anim[_animName[i]])
			{
				if(i == (byte)PLANT_PHASE.ATTACK_LOOP || i == (byte)PLANT_PHASE.ATTACK)
				{
					param.phaseLength[i] = param.attackLoopPeriod;
					// Stretches the clip to fit the attack period: a 0.5 s clip with a 0.25 s
					// period plays at speed 2.
					anim[_animName[i]].speed = anim[_animName[i]].length / param.phaseLength[i];
				}
				else
				{
					param.phaseLength[i] = anim[_animName[i]].length;
				}
			}
		}
		_ammoCount = param.ammoCount;
		AfterUpgrade();
		NextPhase();
	}
	
	public void Start()
	{
		if(Upgrade.IsAddDamage())
		{
			int value = 0;
			if(GetType() == typeof(SunflowerAG)) value = 2;
			else if(GetType() == typeof(Tomato)) value = 4;
			else if(GetType() == typeof(Corn)) value = 4;
			else if(GetType() == typeof(Peas)) value = 2;
			else if(GetType() == typeof(Cucumber)) value = 4;
			else if(GetType() == typeof(Pumpkin)) value = 4;
			else if(GetType() == typeof(Pepper)) value = 4;

			// The subtraction is done in int, so the clamp to at least 1 happens before the byte
			// cast and the value cannot wrap.
			param.reloadLoopCount = (byte)Mathf.Max(1, param.reloadLoopCount - value);
		}
	}
	
	public virtual void AfterUpgrade()
	{
		_upgradeValue = Upgrade.GetValue(upgradeEntity);
	}
	
	public virtual bool HitTest(Vector2 position)
	{
		if(_phase == PLANT_PHASE.VICTORY)
			return false;
			
		// Converts to plant-local coordinates, because `_hitRect` is relative to the plant.
		Vector2 pos=new Vector2(position.x-transform.position.x, position.y-transform.position.y);
		return _hitRect.Contains(pos);
	}
	
	public virtual void Aim(Vector2 position)
	{
		if(_phase == PLANT_PHASE.VICTORY)
			return;
		
		if(_phase >= PLANT_PHASE.IDLE && _phase <= PLANT_PHASE.AIM_LOOP)
		{
			if(_phase == PLANT_PHASE.IDLE)
			{
				_time = 0;
				NextPhase(true);
			}
			
			Vector2 p=new Vector2(transform.position.x, transform.position.y+CONST.CELL_RADIUS);
			
			// Accepts the target only if it lies at least 1.2 cell radii to the right and at least
			// 2 cell radii (squared distance ≥ 4r²) from a point one radius above the plant;
			// otherwise the previous aim is kept.
			if(position.x-p.x>=CONST.CELL_RADIUS*1.2f && (position - p).sqrMagnitude >= CONST.CELL_RADIUS * CONST.CELL_RADIUS * 4)
			{
				_aimPosition = position;
			}
		}
	}
	
	public virtual void Shot()
	{
		if(_phase == PLANT_PHASE.VICTORY)
			return;

		if(_phase >= PLANT_PHASE.AIM_START && _phase <= PLANT_PHASE.AIM_LOOP)
		{
			if(_phase == PLANT_PHASE.AIM_LOOP)
			{
				_time = 0;
				NextPhase(true);
			}
			else
			{
				// In AIM_START the shot is queued; NextPhase fires it as soon as AIM_LOOP is
				// entered.
				_mustShot = true;
			}
		}
		
		if(_phase >= PLANT_PHASE.RELOAD_START && _phase <= PLANT_PHASE.RELOAD_LOOP)
		{
			if(_canBuble)
			{
				_buble = BubleText.Create(transform.position+new Vector3(0.3f,0.6f),"Reloading!",true);
				
				_canBuble = false;
			}
			
			GameLogic.IntroTutorial();
		}
	}	
	
	public virtual void Shot(bool quake)
	{
		Shot();
	}

	public BaseAmmo MakeShot(bool spendPoints)
	{
		if(spendPoints)
		{
			// Only spending shots start a new wave, so attack-loop bullets made by MakeShot()
			// share the first bullet's wave and earn a single refund.
			_wave++;
			
			if(GetType() == typeof(SunflowerAG))
			{
				GameLogic.AddPoints(-15, "SUNFLOWER SHOT");
			}
			else if(GetType() == typeof(Tomato))
			{
				GameLogic.AddPoints(-65, "TOMATO SHOT");
			}
			else if(GetType() == typeof(Corn))
			{
				GameLogic.AddPoints(-200, "CORN SHOT");
			}
			else if(GetType() == typeof(Peas))
			{
				GameLogic.AddPoints(-20, "PEAS SHOT");
			}
			else if(GetType() == typeof(Cucumber))
			{
				GameLogic.AddPoints(-65, "CUCUMBER SHOT");
			}
			else if(GetType() == typeof(Pepper))
			{
				GameLogic.AddPoints(-100, "PEPPER SHOT");
			}
		}

		return MakeShot();
	}

	public virtual BaseAmmo MakeShot()
	{
		BaseAmmo bullet=(BaseAmmo)Instantiate(ammo);
		bullet.transform.position=mouth.position;
		// Parented to the plant's parent rather than the plant, so the bullet does not move with
		// the plant.
		bullet.transform.parent=transform.parent;
		
		if(!(this is Peas))
			APvDZ_Progress.ResetParam(ACHIEVEMENT.PEAS_AMMO);


		if(_gadgetLevel > 0)
		{
			if(GetType() == typeof(SunflowerAG))
			{
				// Bonus damage tables are indexed by gadget level minus one (levels 1 to 3).
				bullet._damage += CONST.SUNFLOWER_SECRET_ADD_DAMAGE[_gadgetLevel - 1];
			}
			else if(GetType() == typeof(Tomato))
			{
				bullet._damage += CONST.TOMATO_SECRET_ADD_DAMAGE[_gadgetLevel - 1];
			}
			else if(GetType() == typeof(Corn))
			{
				bullet._damage += CONST.CORN_SECRET_ADD_DAMAGE[_gadgetLevel - 1];
			}
			else if(GetType() == typeof(Peas))
			{
				bullet._damage += CONST.PEAS_SECRET_ADD_DAMAGE[_gadgetLevel - 1];
			}
			else if(GetType() == typeof(Cucumber))
			{
				bullet._damage += CONST.CUCUMBER_SECRET_ADD_DAMAGE[_gadgetLevel - 1];
			}
			else if(GetType() == typeof(Pumpkin))
			{
				bullet._damage += CONST.PUMPKIN_SECRET_ADD_DAMAGE[_gadgetLevel - 1];
			}
			else if(GetType() == typeof(Pepper))
			{
				bullet._damage += CONST.PEPPER_SECRET_ADD_DAMAGE[_gadgetLevel - 1];
			}
		}


		bullet.wave=_wave;
		bullet.plant=this;
		
		return bullet;
	}

	private List<int> _waves = new List<int>();
	
	public void ImpactAmmo(int wave)
	{
		// Refunds a wave at most once, however many of its bullets hit. Pumpkin has no case here
		// or in the shot cost.
		if(_waves.Contains(wave))
			return;

		_waves.Add(wave);

		if(GetType() == typeof(SunflowerAG))
		{
			GameLogic.AddPoints(15, "SUNFLOWER HIT");
		}
		else if(GetType() == typeof(Tomato))
		{
			GameLogic.AddPoints(65, "TOMATO HIT");
		}
		else if(GetType() == typeof(Corn))
		{
			GameLogic.AddPoints(200, "CORN HIT");
		}
		else if(GetType() == typeof(Peas))
		{
			GameLogic.AddPoints(20, "PEAS HIT");
		}
		else if(GetType() == typeof(Cucumber))
		{
			GameLogic.AddPoints(65, "CUCUMBER HIT");
		}
		else if(GetType() == typeof(Pepper))
		{
			GameLogic.AddPoints(100, "PEPPER HIT");
		}
	}
	
	
	protected virtual void RotateHead() {}

	private float _currentAnimPos = -1;
	
	public virtual void LateUpdate()
	{
		if (upgrade != null && upgrade.Length > 0)
		{
			// Hides upgrade parts above the current upgrade value by scaling them to zero.
			if (_upgradeValue < 1 && upgrade[0] != null)
			{
				upgrade[0].localScale = Vector3.zero;
			}
			if (_upgradeValue < 2 && upgrade[1] != null)
			{
				upgrade[1].localScale = Vector3.zero;
			}
		}


		if(_phase == PLANT_PHASE.VICTORY) {
			return;
		}

		if(GameLogic.isPause && !GameLogic.isStartingLevel)
		{
			// A non-negative `_currentAnimPos` marks a paused clip; its time is saved only once so
			// it can be restored on resume.
			if(_currentAnimPos < 0)
			{
				_currentAnimPos = anim[_animName[(byte)_phase]].time;
				anim.Stop();
			}

			return;
		}

		RotateHead();

		if(_currentAnimPos >= 0) {
			anim.Play(_animName[(byte)_phase]);
			anim[_animName[(byte)_phase]].time = _currentAnimPos;
			_currentAnimPos = -1;
		}

		UpdatePhase();
	}

	protected virtual void UpdatePhase()
	{
		_time += Time.deltaTime;
		if(_time >= param.phaseLength[(byte)_phase])
		{
			_time-=param.phaseLength[(byte)_phase];
			
			// Resetting IDLE to NO lets the increment in NextPhase land on IDLE again, looping the
			// idle clip; AIM_LOOP without a queued shot loops the same way via AIM_START.
			if(_phase == PLANT_PHASE.IDLE) _phase = PLANT_PHASE.NO;
			if(_phase == PLANT_PHASE.AIM_LOOP && !_mustShot) _phase = PLANT_PHASE.AIM_START;
			
			NextPhase();
		}

		UpdateReload();
	}

	protected void UpdateReload()
	{
		// Reload bar value runs from 1 down to 0 across start, the loops and end. Example: start
		// 0.5 s, loop 1 s × 2, end 0.5 s gives a total of 3 s; the bar reads 1 → 0.833 in start,
		// 0.833 → 0.5 → 0.167 over the two loops, and 0.167 → 0 in end.
		float normalizedPhaseLength = param.phaseLength[(byte)PLANT_PHASE.RELOAD_START];
		normalizedPhaseLength += param.phaseLength[(byte)PLANT_PHASE.RELOAD_LOOP] * param.reloadLoopCount;
		normalizedPhaseLength += param.phaseLength[(byte)PLANT_PHASE.RELOAD_END];
		// Fraction of the current phase still remaining: 1 at entry, 0 at exit.
		float phaseOverall = (param.phaseLength[(byte)_phase] - _time) / param.phaseLength[(byte)_phase];
		
		switch(_phase)
		{
		case PLANT_PHASE.RELOAD_START:
			if(ammoInfo != null)
			{
				ammoInfo.Reload(1 - (1 - phaseOverall) * (param.phaseLength[(byte)PLANT_PHASE.RELOAD_START] / normalizedPhaseLength));
			}
			break;
		case PLANT_PHASE.RELOAD_LOOP:
			if(ammoInfo != null)
			{
				ammoInfo.Reload((param.phaseLength[(byte)PLANT_PHASE.RELOAD_END] + (_reloadLoopCount + phaseOverall - 1) * param.phaseLength[(byte)PLANT_PHASE.RELOAD_LOOP]) / normalizedPhaseLength);
			}
				
			break;
		case PLANT_PHASE.RELOAD_END:
			if(ammoInfo != null)
			{
				ammoInfo.Reload(phaseOverall * param.phaseLength[(byte)PLANT_PHASE.RELOAD_END] / normalizedPhaseLength);
			}
			break;
		}
	}
	
	void NextPhase()
	{
		NextPhase(false);
	}
	
	protected virtual void NextPhase(bool blend)
	{
		switch(_phase)
		{
		case PLANT_PHASE.ATTACK:
			// With no attack loops the phase is set to ATTACK_LOOP so the increment below skips to
			// ATTACK_END.
			if(param.attackLoopCount>0)
				_attackLoopCount=param.attackLoopCount;	
			else
				_phase=PLANT_PHASE.ATTACK_LOOP;
			
			// Only the opening attack uses ammo and charges points; loop repeats fire free
			// bullets.
			_ammoCount--;
			if(ammoInfo!=null)
			{
				ammoInfo.SetInfo(_ammoCount, param.ammoCount);
			}
	
			_mustShot=false;
			MakeShot(true);
				
			break;
		case PLANT_PHASE.ATTACK_LOOP:
				// Falling back to ATTACK makes the increment return to ATTACK_LOOP. With a loop
				// count of 3, one opening shot plus 3 loop shots are made.
				if((--_attackLoopCount) > 0)
					_phase=PLANT_PHASE.ATTACK;
		
				MakeShot();

			break;
		case PLANT_PHASE.RELOAD_START:
			// Zero loops, or an active reload bonus, skips straight to RELOAD_END.
			if(param.reloadLoopCount > 0 && !Bonuses.isReload)
				_reloadLoopCount = param.reloadLoopCount;
			else
				_phase=PLANT_PHASE.RELOAD_LOOP;
			
			break;
		case PLANT_PHASE.RELOAD_LOOP:
			if((--_reloadLoopCount) > 0 && !Bonuses.isReload)
				_phase=PLANT_PHASE.RELOAD_START;
			else if(_buble != null)
				_buble.Hide();
				
			break;
		case PLANT_PHASE.RELOAD_END:
			if(ammoInfo!=null)
				ammoInfo.SetInfo(param.ammoCount, param.ammoCount);
			
			break;
		}
		
		_phase++;
		// The phase after RELOAD_END wraps to IDLE with full ammo.
		if(_phase == PLANT_PHASE.VICTORY)
		{
			_phase = PLANT_PHASE.IDLE;
			_ammoCount = param.ammoCount;
			_canBuble=true;
		}
		
		// RELOAD_START is reached after ATTACK_END; with ammo left the plant goes back to idle
		// instead of reloading.
		if(_phase == PLANT_PHASE.RELOAD_START)
		{
			if(_ammoCount > 0)
			{
				_phase=PLANT_PHASE.IDLE;
			}
			else
			{
				PlaySound(relSound);
				if(GameLogic.levelLocationNumber < 5)
				{
					_buble = BubleText.Create(transform.position+new Vector3(0.3f,0.6f),"Reloading!",true,15f);
					
					_canBuble=false;
				}


				if(ammoInfo != null)
				{
					ammoInfo.Reload(1);
				}
			}
		}

		if(_phase == PLANT_PHASE.AIM_LOOP && _mustShot)
		{
			_mustShot = false;
			NextPhase();
			return;
		}
		
		// Phases with no length, e.g. a missing clip, are skipped at once by recursing.
		if(param.phaseLength[(byte)_phase] <= 0)
		{
			NextPhase(blend);
		}
		else
		{
			if(blend)
				anim.CrossFade(_animName[(byte)_phase], anim[_animName[(byte)_phase]].speed * anim[_animName[(byte)_phase]].length * 0.125f);
			else
				anim.Play(_animName[(byte)_phase]);
		
			// Carries leftover `_time` into the new clip so timing does not drift between phases.
			anim[_animName[(byte)_phase]].time = _time * anim[_animName[(byte)_phase]].speed;
		}
	} 
	
	public virtual void StartReload()
	{
		// Enters reload directly, without the ammo check that NextPhase applies.
		_phase = PLANT_PHASE.RELOAD_START;
		_time = 0;
		anim.Play(_animName[(byte)_phase]);
		PlaySound(relSound);
	}
	
	public virtual void ShowAim()
	{
		if(_phase != PLANT_PHASE.AIM_LOOP)
			return;
	}
	
	public virtual void SetInfo()
	{
		if(ammoInfo != null)
			ammoInfo.SetInfo(param.ammoCount, param.ammoCount);
	}
	
	public virtual void Awake()
	{
		transform.localScale = Vector3.one * CONST.CHARACTER_SIZE_MULTIPLIER * SIZE;
		
		// Subscribed here and removed in OnDestroy; the two must stay paired.
		CameraDebug.onPostRenderCallback += ShowAim;
		Init();
		
		if(ammoInfo!=null)
		{
			ammoInfo.SetInfo(0,0);
		}
	}

	public void TakeGadget()
	{
		// Gadget level is capped at 3, matching the three-entry tables indexed by level minus one.
		if(_gadgetLevel >= 3)
			return;

		_gadgetLevel++;

		Destroy(glow);
		glow = null;

		if(glow == null)
		{
			glow = (GameObject)Instantiate(gadgets[_gadgetLevel - 1]);
			glow.transform.parent = transform;
			glow.transform.localPosition = new Vector3(0, -0.2f, 0.2f);

			if(GetType() == typeof(Pumpkin))
			{
				glow.transform.localPosition = new Vector3(0, 0.2f, 0.2f);
				glow.transform.localScale = Vector3.one * 1.25f;
			}
		}

		if(GetType() == typeof(SunflowerAG))
		{
			param.ammoCount += CONST.SUNFLOWER_SECRET_ADD_AMMO[_gadgetLevel - 1];
			// The subtraction can wrap the byte below zero; the check after the type cases resets
			// wrapped or zero values to 1.
			param.reloadLoopCount -= (byte)CONST.SUNFLOWER_SECRET_SAVING_CHARGE_COUNT[_gadgetLevel - 1];
		}
		else if(GetType() == typeof(Tomato))
		{
			param.ammoCount += CONST.TOMATO_SECRET_ADD_AMMO[_gadgetLevel - 1];
			param.reloadLoopCount -= (byte)CONST.TOMATO_SECRET_SAVING_CHARGE_COUNT[_gadgetLevel - 1];
		}
		else if(GetType() == typeof(Corn))
		{
			param.ammoCount += CONST.CORN_SECRET_ADD_AMMO[_gadgetLevel - 1];
			param.reloadLoopCount -= (byte)CONST.CORN_SECRET_SAVING_CHARGE_COUNT[_gadgetLevel - 1];
		}
		else if(GetType() == typeof(Peas))
		{
			param.ammoCount += CONST.PEAS_SECRET_ADD_AMMO[_gadgetLevel - 1];
			param.reloadLoopCount -= (byte)CONST.PEAS_SECRET_SAVING_CHARGE_COUNT[_gadgetLevel - 1];
		}
		else if(GetType() == typeof(Cucumber))
		{
			param.ammoCount += CONST.CUCUMBER_SECRET_ADD_AMMO[_gadgetLevel - 1];
			param.reloadLoopCount -= (byte)CONST.CUCUMBER_SECRET_SAVING_CHARGE_COUNT[_gadgetLevel - 1];
		}
		else if(GetType() == typeof(Pumpkin))
		{
			param.reloadLoopCount -= (byte)CONST.PUMPKIN_SECRET_SAVING_CHARGE_COUNT[_gadgetLevel - 1];
		}
		else if(GetType() == typeof(Pepper))
		{
			param.ammoCount += CONST.PEPPER_SECRET_ADD_AMMO[_gadgetLevel - 1];
			param.reloadLoopCount -= (byte)CONST.PEPPER_SECRET_SAVING_CHARGE_COUNT[_gadgetLevel - 1];
		}

		_ammoCount = param.ammoCount;

		if(param.reloadLoopCount > 128u || param.reloadLoopCount == 0)
		{
			param.reloadLoopCount = 1;
		}

		_reloadLoopCount = param.reloadLoopCount;

		// During reload the bar is showing reload progress, so ammo info is written only outside
		// reload phases.
		if(_phase < PLANT_PHASE.RELOAD_START || _phase > PLANT_PHASE.RELOAD_END)
		{
			if(ammoInfo != null)
				ammoInfo.SetInfo(_ammoCount, param.ammoCount);
		}
	}

	public int GetGadgetLevel()
	{
		return _gadgetLevel;
	}
	
	
	#region HitTest	
	public virtual void OnDestroy() {
		CameraDebug.onPostRenderCallback -= ShowAim;
	}
	#endregion
	
	protected virtual void InitParameters()
	{
		// Smaller hit box than the default: x from −1 to 0.5 cell radii, y from −0.5 to 1.
		_hitRect=new Rect(-CONST.CELL_RADIUS*1,-CONST.CELL_RADIUS*0.5f,CONST.CELL_RADIUS*1.5f,CONST.CELL_RADIUS*1.5f);
	}
	
	public virtual void ShowTraectory()
	{
	}
	
	public virtual void Victory()
	{
		// VICTORY makes HitTest, Aim, Shot and the per-frame phase updates return early.
		_phase=PLANT_PHASE.VICTORY;
		anim.Play(_animName[(byte)_phase]);
		
		if(_buble!=null)
		{
			_buble.Hide();
		}
		
		if(ammoInfo!=null)
			ammoInfo.SetInfo(0,0);
	}

	void AddAudio()
	{
		GameObject go = new GameObject("Sound");
		go.transform.parent = transform;
		go.transform.localPosition = Vector3.zero;
		// Linear rolloff to 20 units, so the sound fades with distance from the plant.
		AudioSource audioSorce = go.AddComponent<AudioSource>();
		audioSorce.maxDistance = 20f;
		audioSorce.rolloffMode = AudioRolloffMode.Linear;
		_audio = audioSorce;
	}

	protected void PlaySound(AudioClip clip)
	{
		// The audio child is created on first use, even when the clip turns out to be null.
		if(_audio == null)
		{
			AddAudio();
		}

		if(clip == null) return;

		_audio.audio.clip = clip;
		_audio.audio.Play();
	}
}
