/*
 * Keeps a static registry of fertilizer objects that enemies attack by index, and shows each one's
 * health (0 to 3) as a cell of a texture atlas. Damage lowers health and costs points, and it ends
 * the game once every fertilizer is at zero with no restore running. A restore starts a one-second
 * bonus animation in Update that adds one health when it ends, and it chains further steps until
 * health reaches `_restoreTo`. `GetHealth` counts that pending target, so queued restores already
 * count toward totals and game-over checks.
 */
using UnityEngine;
using System.Collections.Generic;

public class Fertilizer : MonoBehaviour {

	public Transform bonus;

	private float _time;
	/// <summary>
	/// Filled in registration order by Awake and emptied by OnDestroy; RestoreHealth,
	/// RestoreAllHealth and CanRestore read indices 0 and 1, so at least two instances must be
	/// alive when they are called.
	/// </summary>
	public static List<Fertilizer> all = new List<Fertilizer>();
	protected int _health = 3;
	protected int _healthMax = 3;
	/// <summary>
	/// Target health that the running restore chain climbs to; Update sets it to 0 once the chain
	/// reaches it.
	/// </summary>
	private int _restoreTo = 3;
	private static int _deathFertilizerCount = 0;
	
	public static void Add(Fertilizer fertilizer) {
		all.Add(fertilizer);
	}
	
	public static void Remove(Fertilizer fertilizer) {
		all.Remove(fertilizer);
	}
	
	public void Awake() {
		Fertilizer.Add(this);
		Vector3 s = transform.localScale;
		s *= CONST.CHARACTER_SIZE_MULTIPLIER;
		// Scales the width only, making the sprite narrower than it is tall.
		s.x *= 0.625f;
		transform.localScale = s;

		int level = GameLogic.levelLocationNumber;
		// Level 16 with no points earned yet starts at 2 health; levels in the inactive list start
		// at 0, and that check runs second, so it wins.
		if(level == 16 && APvDZ_Progress.GetLevelPoints() <= 0)
		{
			_restoreTo = _health = 2;
		}
		if(System.Array.IndexOf(CONST.FIRS_AID_INACTIVE_LEVEL_NUMBERS, level) >= 0)
		{
			_restoreTo = _health = 0;
		}
	}
	
	public void OnDestroy() {
		Fertilizer.Remove(this);
	}
	
	public static bool CanAttack(byte target) {
		if(GameLogic.isEnd) return false;
		// `target` is a position in `all`, so it depends on registration order.
		Fertilizer fertilizer = all[target];
		return fertilizer.GetHealth() > 0;
	}
	
	public static bool MakeDamage(byte target) {
		if(CanAttack(target)) {
			Fertilizer fertilizer = all[target];
			fertilizer.ApplyDamage(1);
			return true;
		}
		return false;
	}
	
	public static int GetCount() 
	{
		int count = 0;
		foreach(Fertilizer fer in all) {
			count += fer.GetHealth();
		}
		
		return count;
	}
	
	public static bool CanRestore() 
	{
		if(all[0] != null && all[0]._health < 3 && all[0]._time <= 0f || all[1]._health < 3 && all[1]._time <= 0f)
		{
			return true;
		}
		return false;
	}
	
	public int GetHealth() {
		return Mathf.Max(_restoreTo, _health);
	}
	
	public static int GetDeathFertilizerCount() {
		return _deathFertilizerCount;
	}
	
	public static void Init() {
		_deathFertilizerCount = 0;
		APvDZ_Progress.wasFertilizerDamage = false;
	}
	
	public void Start() {
		renderer.material.mainTextureScale = new Vector2(0.3125f, 0.5f);
		renderer.material.mainTextureOffset = new Vector2(0, 0.5f);
		bonus.gameObject.SetActive(false);
		SetHealth();
	}
	
	protected void SetHealth() {
		// Picks an atlas cell from `_health`: 3 gives offset (0.625, 0.5), 1 gives (0, 0.5), and 4
		// gives (0, 0), the second row; at 0 the renderer is disabled, so the offset is not seen.
		renderer.material.mainTextureOffset = new Vector2(((_health - 1) % 3) * 0.3125f, ((_health - 1) / 3) == 0 ? 0.5f : 0);
		renderer.enabled = _health > 0;
	}
	
	public void ApplyDamage(int value) {
		APvDZ_Progress.wasFertilizerDamage = true;
		// `_restoreTo` drops even when health is already zero, so damage also lowers the target of
		// a pending restore.
		_restoreTo -= value;
		if(_health <= 0) return;
		_deathFertilizerCount++;
		
		_health -= value;
		GameLogic.AddPoints(-1000 * value, "DAMAGE FERTILIZER");
		GameObject damageEffect = (GameObject) Instantiate(Prefabs.fertelizerEffect[1]);
		damageEffect.transform.parent = transform;
		damageEffect.transform.position = transform.position;
		
		if(_health <= 0) {
			Fertilizer.CheckForGameOver();
		}
		SetHealth();
		
		// With a negative location number, Annihilation fires whenever the total health across all
		// fertilizers becomes a multiple of 3, e.g. 6 → 5 → 4 → 3.
		if(GameLogic.locationNumber < 0 && GetCount() % 3 == 0) {
			GameLogic.Annihilation();
		}
	}
	
	private static void CheckForGameOver() {
		foreach(Fertilizer fer in all) {
			// A fertilizer still in a restore animation keeps the game going even at zero health.
			if(fer.GetHealth() > 0 || fer._time > 0f) return;
		}
		GameLogic.GameOver(false);
	}
	
	public static int RestoreHealth()
	{
		if(GetCount() < 6) {
			APvDZ_Progress.IncParam(ACHIEVEMENT.HEALTH);
		}
		
		
		int beginCount = all[0].GetHealth() + all[1].GetHealth();
		
		for(int i = 0; i < 2; i++)
		{
			Fertilizer m = all[i];
			Fertilizer other = all[1 - i];
			
			m._RestoreHealth();
			// Target is current health plus 2 if the other fertilizer is full, else plus 1, capped
			// at 3: health 1 with the other at 3 gives 3; with the other at 2 gives 2. It never
			// lowers an existing target.
			m._restoreTo = Mathf.Max(m._restoreTo, Mathf.Min(m._health + (other._health < 3 ? 1 : 2), 3));
		}
		
		int restoredCount = all[0].GetHealth() + all[1].GetHealth();
		
		return restoredCount - beginCount;
	}
	
	public static int RestoreAllHealth()
	{
		if(GetCount() < 6) {
			APvDZ_Progress.IncParam(ACHIEVEMENT.HEALTH);
		}

		int beginCount = all[0].GetHealth() + all[1].GetHealth();
		
		for(int i = 0; i < 2; i++)
		{
			Fertilizer m = all[i];
			m._RestoreHealth();
			m._restoreTo = 3;
		}
		
		int restoredCount = all[0].GetHealth() + all[1].GetHealth();
		
		return restoredCount - beginCount;
	}
	
	private void _RestoreHealth()
	{
		if(_time <= 0 && _health < 3) {
			_time = 1f;
			bonus.gameObject.SetActive(true);
		}
	}
	
	public void Update() {
		if(_time > 0) {
			// Height is (1 − (1 − t)²) × 8 cells while `_time` runs from 1 to 0: 8 cells at the
			// start, 6 at t = 0.5, 0 at the end, so the bonus falls slowly at first and speeds up
			// as it lands.
			bonus.position = transform.position + Vector3.up * (1 - (1 - _time) * (1 - _time)) * 8 * CONST.CELL_SIZE.y;
			_time -= Time.deltaTime;
			if(_time <= 0f) {
				if(_health < 3) {
					_health++;
				}
				bonus.gameObject.SetActive(false);
				SetHealth();
				GameObject restoreEffect = (GameObject) Instantiate(Prefabs.fertelizerEffect[0]);
				restoreEffect.transform.parent = transform;
				restoreEffect.transform.position = transform.position;
				// Starts the next one-second step until `_restoreTo` is reached, then clears the
				// target.
				if(_health < _restoreTo) {
					_RestoreHealth();
				}
				else {
					_restoreTo = 0;
				}
			}
		}
	}
	
}
