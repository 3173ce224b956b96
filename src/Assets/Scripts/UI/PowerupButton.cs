/*
 * Drives one in-level powerup button. Update shows the stored count plus temporary extras, enables
 * the button per powerup rules, and flashes a hint when the situation suits it. AddExtra, UseExtra
 * and WinLevel manage the temporary extras, Reset locks the powerup until progress allows it, and
 * SetLockTime briefly blocks UNTOUCHABLE.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerupButton : MonoBehaviour {
	public Text count;

	public int id = -1;

	public Button button;

	public GameObject flash;

	public GameObject hint;

	public Sprite[] backButtonSprite;

	/// <summary>
	/// Starts at -100 so the first Update always refreshes the display.
	/// </summary>
	private int _count = -100;

	private float _lockTime;

	private float _time;

	private int _extra;

	private bool canUse = true;

	public const int ANNIHILATION = 0;

	public const int UNTOUCHABLE = 1;

	public const int FIRS_AID = 2;

	public void Update() {
		// Negative extras count as zero. A locked powerup reports -1, which hides the counter and
		// disables the button.
		int newCount = Upgrade.GetSpec(id) + Mathf.Max(_extra, 0);
		if (!canUse) {
			newCount = -1;
		}

		if (_count != newCount) {
			_count = newCount;
			count.text = (Mathf.Min(99, _count)).ToString();
			if (_count >= 0) {
				count.transform.parent.gameObject.SetActive(true);
				(button.targetGraphic as Image).sprite = backButtonSprite[1];
			}
			else {
				count.transform.parent.gameObject.SetActive(false);
				button.interactable = false;
				flash.SetActive(false);
				(button.targetGraphic as Image).sprite = backButtonSprite[0];
			}
		}

		bool disable = GameLogic.isEnd || GameLogic.isStartingLevel || _count < 0;
		// Hint rule: 7 or more enemies. Between ANNIHILATION and UNTOUCHABLE, only the one with
		// more stock qualifies, and ANNIHILATION wins a tie.
		bool powerupsEnough = BaseEnemy.all.Count >= 7;

		switch (id) {
			case FIRS_AID:
				disable = disable || !Fertilizer.CanRestore();
				powerupsEnough = !disable && !(Fertilizer.GetCount() > 2);
				break;
			case UNTOUCHABLE:
				if (!GameLogic.isPause && _lockTime > 0) {
					_lockTime -= Time.deltaTime;
				}

				disable = disable || _lockTime > 0;
				powerupsEnough = powerupsEnough && Upgrade.GetSpec(ANNIHILATION) < Upgrade.GetSpec(UNTOUCHABLE);
				break;
			case ANNIHILATION:
				disable = disable || !GameLogic.CanAnnihilation();
				powerupsEnough = powerupsEnough && Upgrade.GetSpec(UNTOUCHABLE) <= Upgrade.GetSpec(ANNIHILATION);
				break;
		}

		// True only when the wanted state differs from the current one. The disabled tint is gray
		// when uses remain and white when none do.
		if (disable ^ !button.interactable) {
			if (disable) {
				ColorBlock cb = button.colors;
				cb.disabledColor = _count >= 0 ? Color.gray : Color.white;
				button.colors = cb;
			}

			button.interactable = !disable;
			if (!button.interactable) {
				_time = 0;
			}
		}

		if (!GameLogic.isPause) {
			_time += Time.deltaTime;
			// The hint appears after 12 unpaused seconds of the button being usable. _time then
			// drops to -4, so the flash lasts 4 seconds until it climbs back to 0.
			if (_time > 12 && button.interactable && powerupsEnough) {
				_time = -4;
				flash.SetActive(true);
			}

			if (_time >= 0) {
				flash.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Gives 2 temporary uses and raises a negative stored count to 0 so the extras are not eaten
	/// by it.
	/// </summary>
	public void AddExtra() {
		_extra = 2;
		if (Upgrade.GetSpec(id) < 0) {
			Upgrade.AddSpec(id, -Upgrade.GetSpec(id));
		}

		canUse = true;
	}

	public void WinLevel() {
		if (_extra > 0) {
			Upgrade.AddSpec(id, _extra);
			_extra = 0;
		}
	}

	/// <summary>
	/// Reset can only set canUse to false; it never sets it back to true.
	/// </summary>
	public void Reset() {
		_extra = 0;
		switch (id) {
			case FIRS_AID:
				if (APvDZ_Progress.GetLevelPoints(0, 16) <= 0) {
					canUse = false;
				}

				break;
			case UNTOUCHABLE:
				if (APvDZ_Progress.GetLevelPoints(0, 12) <= 0) {
					canUse = false;
				}

				break;
			case ANNIHILATION:
				if (APvDZ_Progress.GetLevelPoints(0, 23) <= 0) {
					canUse = false;
				}

				break;
		}

		ColorBlock cb = button.colors;
		cb.disabledColor = Color.white;
		button.colors = cb;
	}

	public bool UseExtra() {
		// Decrements even at zero, leaving _extra negative. Update and WinLevel treat that as no
		// extras.
		return (_extra -= 1) >= 0;
	}

	public void SetLockTime() {
		// Only the UNTOUCHABLE branch of Update counts this down, and only while the game is
		// unpaused.
		_lockTime = 3;
	}
}
