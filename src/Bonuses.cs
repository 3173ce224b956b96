/*
 * Schedules parachute drops for the level from a single scene instance stored in _this. It also
 * computes the adjusted type weights that each Bonus uses when it picks its type. StartLevel must
 * run before drops begin: it clears the drops from the last level, resets the counters and sets
 * the first delay to maxTime. A separate ten-second cooldown is exposed through Reload and
 * isReload.
 */
using UnityEngine;

public class Bonuses : MonoBehaviour {

	public static int count = 0;
	public static int goldCount = 0;
	public static int silverCount = 0;
	public static bool canShake = false;

	private float _aeroBonusTime = 0f;
	private float _reloadTime  = 0f;

	private static Bonuses _this = null;

	public void Awake () {
		_this = this;
	}

	public void OnDestroy() {
		_this = null;
	}

	public static void StartLevel () {
		if(_this == null) {
			Debug.LogError("Bonuses NULL!");
			return;
		}

		// Drops are parented to this object, so destroying its children clears any drops left from
		// the previous level.
		foreach (Transform child in _this.transform) {
			GameObject.Destroy(child.gameObject);	
		}
		_this._aeroBonusTime = GameLogic.bonusChanses.maxTime;
		count = 0;
		goldCount = 0;
		silverCount = 0;
		canShake = false;
		_this._reloadTime = 0f;
	}
	
	// Update is called once per frame
	public void Update () {
		if(GameLogic.isPause || GameLogic.isEnd)
			return;
		// With a positive totalCount, drops stop once that many have been made. Zero means no
		// limit.
		if (GameLogic.bonusChanses.totalCount > 0 && count >= GameLogic.bonusChanses.totalCount)
			return;

		if(_aeroBonusTime > 0f) {
			_aeroBonusTime -= Time.deltaTime;

			if(_aeroBonusTime <= 0f) {
				BonusChanses chanses = GetChanses(); 
				if(chanses.total > 0f) {
					// aerobomb is the probability of choosing prefab 0; otherwise prefab 1 is
					// used.
					int bombIndex = Random.value < chanses.aerobomb ? 0 : 1;
					
					Parachute aero = (Parachute)Instantiate(Prefabs.aeroPrafab[bombIndex]);
					aero.transform.position = new Vector3(50f,0f,0f);
					aero.transform.parent = transform;

					count++;
				} else {
					Debug.Log("no need bonus");
				}
				// The next drop comes after a uniform random delay between minTime and maxTime,
				// even when nothing was dropped.
				_aeroBonusTime =  chanses.minTime + (chanses.maxTime - chanses.minTime)*Random.value;
			}
		}
		if(_reloadTime > 0f)
			_reloadTime -= Time.deltaTime;
	}

	/// <summary>
	/// Copies the level weights and zeroes or scales them to the current state, then normalises
	/// them so that GetBonusType can treat them as probabilities.
	/// </summary>
	private static BonusChanses GetChanses() {
		BonusChanses chanses = new BonusChanses(GameLogic.bonusChanses);
		if(Fertilizer.GetCount() == 6)
			chanses[(int)BONUS_TYPE.HEALTH] = 0f;
		else if(Fertilizer.GetCount() <= 2)
			chanses[(int)BONUS_TYPE.HEALTH] *= CONST.FERTILIZER_EXTRA_MUL;
		if(chanses.coinSilverCount > 0 && silverCount >= chanses.coinSilverCount)
			chanses[(int)BONUS_TYPE.COIN_SILVER] = 0f;
		if(chanses.coinGoldCount > 0 && goldCount >= chanses.coinGoldCount)
			chanses[(int)BONUS_TYPE.COIN_GOLD] = 0f;
		if (canShake)
			chanses[(int)BONUS_TYPE.EARTHQUAKE] = 0f;
		chanses.Normalize();
		return chanses;
	}

	public static BONUS_TYPE GetBonusType() {
		float rnd = Random.value;
		float sum = 0f;
		BonusChanses chanses = GetChanses();
		// Roulette selection. With weights 0.2, 0.5 and 0.3 and rnd 0.6, the running sum goes 0.2,
		// then 0.7, so index 1 is chosen.
		for (int i = 0; i < (int)BONUS_TYPE.TOTAL; i++) {
			sum += chanses[i];
			if(rnd <= sum) {
				if(i==(int)BONUS_TYPE.COIN_SILVER)
					silverCount++;
				else if(i==(int)BONUS_TYPE.COIN_GOLD)
					goldCount++;
				return (BONUS_TYPE)i;
			}
		}
		// This is reached only when rnd exceeds the final sum, for example through rounding, and
		// falls back to silver.
		Debug.Log("f#ck!");
		return BONUS_TYPE.COIN_SILVER;
	}

	public static void Reload() {
		_this._reloadTime = 10f;
	}

	public static bool isReload {
		get {
			return _this._reloadTime > 0f;
		}
	}
}
