/*
 * Base behaviour for an enemy. Each instance adds itself to the static list all in Awake and
 * removes itself in OnDestroy, so SlowdownAll, FreezeAll and PoisonAll can reach every registered
 * enemy. Unless the game is paused, each LateUpdate advances the scaled timer, counts down
 * slowdown, freeze and poison, runs PhaseUpdate while the enemy is not eating, and caches the box
 * that IsCollision tests against. Damage goes through ApplyDamage, which calls StartDeath at zero
 * health or ChangeState when health crosses half. Init, PhaseUpdate and animName are empty virtual
 * hooks here.
 */
using UnityEngine;
using System.Collections.Generic;
using TorreNor;

public class BaseEnemy : MonoBehaviour
{
	
	protected const float SIZE = 0.91f;
	
	/// <summary>
	/// Registry shared by every enemy; Add and Remove change it, so it must not change while the
	/// All methods iterate it with foreach, because List enumeration throws on modification.
	/// </summary>
	public static List<BaseEnemy> all = new List<BaseEnemy>();
	
	public static void Add(BaseEnemy enemy) {
		// _index is the count at registration, so the third enemy added gets 2; Remove does not
		// renumber the enemies still in the list.
		enemy._index = all.Count;
		all.Add(enemy);
	}
	
	public static void Remove(BaseEnemy enemy) {
		all.Remove(enemy);
	}
	
	protected int _index;
	
	public int GetIndex() {
		return _index;
	}
	
	public virtual void Init()
	{
	}
	
	/// <summary>
	/// Registration comes before Init, and AddAudio must run before any PlaySound.
	/// UnsetPoisonEffect also caches the poison emitter that SetPoisonEffect later uses.
	/// </summary>
	public virtual void Awake() {
		Add(this);
		Init();
		AddAudio();
		SetDefaultEffect();
		UnsetPoisonEffect();
		// The shatter particles are stopped and cleared here, so they show only when a freeze
		// expires in UpdateEffect.
		if (freezeDestroyObject != null) {
	        freezeDestroyObject.transform.particleSystem.Stop();
			freezeDestroyObject.transform.particleSystem.Clear();
		}
	}
	
	public virtual void OnDestroy() {
		Remove(this);
	}
	
	public virtual void Appearance() {
	}
	
	protected float _health, _healthMax;
	
	public float health { get { return _health; } }
	public float healthMax { get { return _healthMax; } }
	
	protected bool _retireStarted = false;
	
	protected float[] animLength;
	
	public Animation anim;
	
	protected float _curAnimTime, _time; // сколько сейчас проиграно анимации и времени...
	
	public SkinnedMeshRenderer smr;
	public SkinnedMeshRenderer[] smrAdd;
	public GameObject slowdownObject, freezeObject, freezeDestroyObject, poisonObject;
	ParticleEmitter poisonEmitter;
	protected float _slowdownTime, _freezeTime, _poisonTime;
	
	public AudioClip deathSound, attackSound;
	protected AudioSource _audio;
	
	protected bool _isEating;
	/// <summary>
	/// Stays Box.zero until the first unpaused LateUpdate computes a real box.
	/// </summary>
	protected Box _collider=Box.zero;
	
	public Box GetCollider()
	{
		return _collider;
	}
	/// <summary>
	/// The box is one cell radius wide, centred on x, and reaches from y up one cell radius; at
	/// position (3, 1) with CELL_RADIUS 2 it spans x 2..4 and y 1..3.
	/// </summary>
	public virtual Box _GetCollider()
	{
		 return new Box(new Vector2(transform.position.x-0.5f*CONST.CELL_RADIUS, transform.position.y), new Vector2(transform.position.x+0.5f*CONST.CELL_RADIUS, transform.position.y+1*CONST.CELL_RADIUS));
	}
	/// <summary>
	/// Returns noExist while eating; otherwise it tests the box cached at the end of the last
	/// LateUpdate, not the current transform.
	/// </summary>
	public virtual IntersectResult IsCollision(Circle circle) 
	{
		IntersectResult result=IntersectResult.noExist;
		if(CanCollide())
		{
			result=CollisionClass.GetIntersect(circle, GetCollider());
		}
		return result;
	}
	public virtual IntersectResult IsCollision(Segment segment) 
	{
		IntersectResult result=IntersectResult.noExist;
		if(CanCollide())
		{
			result=CollisionClass.GetIntersect(segment, GetCollider());
		}
		return result;
	}
	public virtual bool CanCollide()
	{
		return !_isEating;
	}
	public float pointsMul = 1.0F;
	public float speedScale = 1.0F;

	public virtual bool PumpkinCollide(Node node){
		return false;
	}

	protected virtual void StartDeath(bool burn) {
		PlaySound(ENEMY_SOUND.DEATH);
		SetDefaultEffect();
		UnsetPoisonEffect();
		// poisonAch is true only during the poison tick's ApplyDamage, so a death from any other
		// source resets the poison achievement progress unless the game has ended.
		if (!poisonAch && !GameLogic.isEnd) APvDZ_Progress.ResetParam(ACHIEVEMENT.POISON);
		GameLogic.DeathEnemy(this.GetType(), pointsMul);
	}

	protected virtual void StartAttack() {
		PlaySound(ENEMY_SOUND.ATTACK);
	}

	/// <summary>
	/// Credits the enemy like a death, without the death sound or the effect cleanup that
	/// StartDeath does.
	/// </summary>
	public virtual void StartRetire() {
		_retireStarted = true;
		GameLogic.DeathEnemy(this.GetType(), pointsMul);
	}

	protected int _currentAnim = -1;
	protected virtual string[] animName { get { return null; } }

	protected float PlayAnim(int anim, float time) { return PlayAnim(anim, time, false); }
	/// <summary>
	/// Returns the seconds left in the clip; a clip of length 2.0 started at 0.5 returns 1.5. With
	/// blend set, only the index is recorded and Animation is not restarted. A zero length logs an
	/// error, stops animation and leaves _currentAnim at -1.
	/// </summary>
	protected virtual float PlayAnim(int anim, float time, bool blend) {
		float length = 0;
		if (animLength[anim] > 0) {
			if (!blend) {
				this.anim.Play(animName[anim]);
				this.anim[animName[anim]].time = time;
			}
			_currentAnim = anim;
			length = animLength[anim] - time;
		}
		else {
			Debug.LogError("NO ANIMATION: "+animName[anim]);
			this.anim.Stop();
			_currentAnim = -1;
		}
		return length;
	}

	protected float _currentAnimPos = -1;
	/// <summary>
	/// On the first paused frame this stores the clip time in _currentAnimPos (0 with no clip) and
	/// stops the animation. Because the check is _currentAnimPos &lt; 0, this runs once per pause.
	/// On resume the clip replays from the stored time and the marker goes back to -1.
	/// </summary>
	public virtual void LateUpdate() {
		if (GameLogic.isPause) {
			if (anim != null && _currentAnimPos < 0) {
				if (_currentAnim >= 0) _currentAnimPos = anim[animName[_currentAnim]].time;
				else _currentAnimPos = 0;
				anim.Stop();
				if (freezeObject && freezeObject.transform.particleSystem.isPlaying) freezeObject.transform.particleSystem.Pause();
			}
			return;
		}

		if (anim != null && _currentAnimPos >= 0) {
			PlayAnim(_currentAnim, _currentAnimPos);
			_currentAnimPos = -1;
		}
		if (freezeObject && _freezeTime > 0 && !freezeObject.transform.particleSystem.isPlaying) freezeObject.transform.particleSystem.Play();

		// GetCoef scales the phase clock, so a subclass returning 0.5 advances _time at half
		// speed.
		_time += Time.deltaTime*GetCoef();
		UpdateEffect(Time.deltaTime);
		if (!_isEating) PhaseUpdate();
		// The box is recomputed after PhaseUpdate, so it matches this frame's movement.
		_collider=_GetCollider();
	}
	
	protected virtual void PhaseUpdate() {
	}
	
	protected virtual float GetCoef() {
		return 1F;
	}
	
	public void ApplyDamage(float value){
		ApplyDamage(value, false);
	}
	
	public virtual void ApplyDamage(float value, bool burn) {
		// Hits are ignored when the enemy is already dead or eating. After the game ends, only
		// hits of at least Enemies.DEATH_DAMAGE count.
		if (_health <= 0 || _isEating || (GameLogic.isEnd && value < Enemies.DEATH_DAMAGE)) 
			return;
		float prevHealth = _health;
		_health -= value;
		if (_health <= 0) {
			StartDeath(burn);
		}
		else if (prevHealth > 0.5f * _healthMax && _health <= 0.5f * _healthMax) { // смена состояния (с полного Хп на половину) - смена скинки
			ChangeState();
		}
	}

	/// <summary>
	/// Each mesh is copied, and its UVs are shifted right by 0.25 to use another region of the
	/// texture. The copy leaves the shared mesh of other instances untouched. smrAdd must not be
	/// null for the foreach.
	/// </summary>
	protected virtual void ChangeState() {
		if (smr != null) {
			Mesh newMesh=(Mesh)Object.Instantiate(smr.sharedMesh);
			Vector2[] uv=newMesh.uv;
			for(int i=0; i<uv.Length; i++)
				uv[i]+=Vector2.right*0.25f;
			newMesh.uv=uv;
			smr.sharedMesh=newMesh;
		}
		foreach(SkinnedMeshRenderer smr in smrAdd) {
			Mesh newMesh=(Mesh)Object.Instantiate(smr.sharedMesh);
			Vector2[] uv=newMesh.uv;
			for(int i=0; i<uv.Length; i++)
				uv[i]+=Vector2.right*0.25f;
			newMesh.uv=uv;
			smr.sharedMesh=newMesh;
		}
	}

	/// <summary>
	/// Each method returns how many enemies accepted the effect; the durations are 6, 8 and 10
	/// seconds.
	/// </summary>
	public static int SlowdownAll() {
		int count = 0;
		foreach (BaseEnemy enemy in all) if (enemy.Slowdown(6)) count ++;
		return count;
	}
	public static int FreezeAll() {
		int count = 0;
		foreach (BaseEnemy enemy in all) if (enemy.Freeze(8)) count ++;
		return count;
	}
	public static void PoisonAll() {
		foreach (BaseEnemy enemy in all) enemy.Poison(10);
	}

	/// <summary>
	/// Because of the else-if, freeze counts down only while no slowdown is active. Poison deals
	/// 0.51 damage per second, so a 10 second poison deals about 5.1.
	/// </summary>
	protected virtual void UpdateEffect(float deltaTime) {
		if (_slowdownTime > 0) {
			_slowdownTime -= deltaTime;
			if (_slowdownTime <= 0) SetDefaultEffect();
		}
		else if (_freezeTime > 0) {
			_freezeTime -= deltaTime;
			if (_freezeTime <= 0) {
				if (freezeDestroyObject != null) freezeDestroyObject.transform.particleSystem.Play();
				SetDefaultEffect();
			}
		}
		if (_poisonTime > 0) {
			_poisonTime -= deltaTime;
			if (_poisonTime <= 0) UnsetPoisonEffect();
			// If this tick takes a living enemy to zero health, the poison achievement counter
			// goes up, and the flag is cleared again right after.
			poisonAch = _health > 0;
			ApplyDamage(0.51f * deltaTime);
			if (poisonAch && _health <= 0) APvDZ_Progress.IncParam(ACHIEVEMENT.POISON);
			poisonAch = false;
		}
	}

	public virtual bool Slowdown(float time) {
		// Refused during a freeze or without slowdownObject. Reapplying keeps the longer time: 2
		// seconds left plus a new 6 gives 6.
		if (time <= 0 || slowdownObject == null || _freezeTime > 0) return false;

		if (_slowdownTime <= 0) {
			_slowdownTime = time;
			SetSlowdownEffect();
		}
		else _slowdownTime = Mathf.Max(_slowdownTime, time);
		return true;
	}
	protected virtual void SetSlowdownEffect() {
		slowdownObject.SetActive(true);
	}

	public virtual bool Freeze(float time) {
		if (time <= 0 || freezeObject == null) return false;

		// SetDefaultEffect zeroes _freezeTime and clears slowdown, so the old time is saved first;
		// 3 seconds left plus a new 8 gives 8.
		float prev = _freezeTime;
		SetDefaultEffect();
		if (prev <= 0) _freezeTime = time;
		else _freezeTime = Mathf.Max(prev, time);
		SetFreezeEffect();
		return true;
	}
	protected virtual void SetFreezeEffect() {
		freezeObject.transform.particleSystem.Play();
	}

	/// <summary>
	/// Static, so one flag is shared by all enemies.
	/// </summary>
	static bool poisonAch = false;
	public virtual void Poison(float time) {
		if (time <= 0 || poisonObject == null) return;

		if (_poisonTime <= 0) {
			_poisonTime = time;
			SetPoisonEffect();
		}
		else _poisonTime = Mathf.Max(_poisonTime, time);
	}
	/// <summary>
	/// Relies on poisonEmitter having been cached by UnsetPoisonEffect in Awake.
	/// </summary>
	public virtual void SetPoisonEffect() {
		poisonEmitter.emit = true;
	}
	public virtual void UnsetPoisonEffect() {
		if (poisonObject != null) {
			if (poisonEmitter == null) poisonEmitter = poisonObject.GetComponent<ParticleEmitter>();
			poisonEmitter.emit = false;
		}
		_poisonTime = 0;
	}

	protected virtual void SetDefaultEffect() {
		_slowdownTime = 0;
		if (slowdownObject) slowdownObject.SetActive(false);
		_freezeTime = 0;
		if (freezeObject) {
			freezeObject.transform.particleSystem.Stop();
			freezeObject.transform.particleSystem.Clear();
		}
	}
	
	public virtual int GetY() 
	{
		return 0;
	}

	/// <summary>
	/// A child "Sound" object at the enemy's position, with linear rolloff to 20 units.
	/// </summary>
	void AddAudio() {
		GameObject obj = new GameObject("Sound");
		obj.transform.parent = transform;
		obj.transform.localPosition = Vector3.zero;
		AudioSource src = obj.AddComponent<AudioSource>();
		src.maxDistance=20;
		src.rolloffMode=AudioRolloffMode.Linear;
		_audio = src;
	}
	protected void PlaySound(ENEMY_SOUND sound) {
		switch(sound) {
			case ENEMY_SOUND.DEATH: PlaySound(deathSound); break;
			case ENEMY_SOUND.ATTACK: PlaySound(attackSound); break;
		}
	}
	protected void PlaySound(AudioClip clip) {
		if (_audio != null && clip != null) {
			// Assigning a new clip restarts the single source, so a death sound cuts off an attack
			// sound.
			_audio.audio.clip = clip;
			_audio.audio.Play();
		}
	}
	
	public virtual bool CanEat()
	{
		return !_isEating && _health>0;
	}
	
	public virtual void StartEat()
	{
		_isEating=true;
	}
	
}
