/*
 * Pause overlay during a level: resume, restart, exit to the menu scene, sound toggle, and a shop
 * badge counting shop entries for the current coins. Restart and exit go through a confirm popup.
 * Restarting with no lives leads to a medal refill and, if medals run short, a medal purchase. The
 * badge follows Upgrade.onChangeCoins between Start and OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenu : BaseMenu {
	public WaitMenu healthMenu;

	public WaitMenu waitMenu;

	public ShopMenu shopMenu;

	public Text mission;

	public Toggle toggleSoundButton;

	public BaseMenu loadingMenu;

	public WaitMenu restartExitMenu;

	public Text shopCount;

	public void Resume() {
		ClickBackButton();
	}

	/// <summary>
	/// The game is unpaused only when this menu is the top one, so a back press that closes a popup
	/// over it leaves the game paused.
	/// </summary>
	public override void ClickBackButton() {
		if (popup && _activePopupMenu == this ||
			_activePopupMenu == null && !popup && _activeMenu == this) {
			GameLogic.UnPause();
		}

		base.ClickBackButton();
	}

	/// <summary>
	/// With lives left it restarts and closes the menu, which also unpauses. With none it offers a
	/// refill for 2 medals. Every path that might have changed the lives calls _Restart again, so
	/// the check repeats until lives exist or the player declines the refill.
	/// </summary>
	private void _Restart() {
		if (Upgrade.GetLifes() > 0) {
			GameLogic.PreStartLevel(false);
			ClickBackButton();
		}
		else {
			healthMenu.Show(string.Empty, string.Empty, false, false, true, this, (result) => {
				if (result) {
					if (Upgrade.SpendMedals(2)) {
						Upgrade.SetMaxLifes();
						_Restart();
					}
					else {
						Debug.Log(AMAlerts.Show(
							LocalizedTexts.GetValue(TEXT_ID.NOT_ENOUGH_MEDAL_CAPTION),
							LocalizedTexts.GetValue(TEXT_ID.NOT_ENOUGH_MEDAL_TEXT),
							new string[] {
								LocalizedTexts.GetValue(TEXT_ID.CANCEL), LocalizedTexts.GetValue(TEXT_ID.BUY_BUTTON)
							},
							(index) => {
								if (index == 1) {
									waitMenu.Show(LocalizedTexts.GetValue(TEXT_ID.PROC_WAIT), LocalizedTexts.GetValue(TEXT_ID.PROC_REQUEST), true, false, false, this, null);
									waitMenu.BuyItem(
										APvDZ_ITEM.STACK,
										(success, value1) => {
											if (success) {
												int stack = CONST.MEDAL_PRICE[value1 - 18];
												// The refill costs 2 medals, so the bought stack is
												// credited minus 2 instead of spending separately: a
												// stack of 10 adds 8.
												Upgrade.AddMedals(stack - 2);
												Upgrade.SetMaxLifes();
												_Restart();
											}
											else {
												waitMenu.Show(LocalizedTexts.GetValue(TEXT_ID.PROC_FAIL), LocalizedTexts.GetValue(TEXT_ID.PROC_REQUEST_FAIL), false, true, false, this, (result1) => {
													_Restart();
												});
											}
										}
									);
								}
								else {
									_Restart();
								}
							}
						));
					}
				}
			});
		}
	}

	public void Restart() {
		// Both the text variant and the popup's flag depend on whether a life was already spent.
		// The text is read by raw index in the current language.
		restartExitMenu.Show(
			LocalizedTexts.GetValue(TEXT_ID.POPUP_RESTART_HEADER),
			LocalizedTexts.values[GameLogic.lifeSpent ? (int)TEXT_ID.POPUP_RESTART_TEXT1 : (int)TEXT_ID.POPUP_RESTART_TEXT2].values[(int)Localization_APvDZ.language],
			GameLogic.lifeSpent,
			true,
			true,
			this,
			(result) => {
				if (result) {
					_Restart();
				}
			}
		);
		restartExitMenu.description.alignment = GameLogic.lifeSpent ? TextAnchor.MiddleLeft : TextAnchor.MiddleCenter;
	}

	public void OpenShop() {
		shopMenu.OpenWithBack(this);
	}

	public void Start() {
		toggleSoundButton.isOn = SoundMusic.isOnSound;
		if (GameLogic.levelLocationNumber >= 0) {
			// Uses the first line of the header text plus a 1-based location number: location 4
			// shows "...5". A negative location number shows the header alone.
			mission.text = (LocalizedTexts.GetValue(TEXT_ID.WIN_LOSE_HEADER)).Split('\n')[0] + (GameLogic.levelLocationNumber + 1).ToString();
		}
		else {
			mission.text = (LocalizedTexts.GetValue(TEXT_ID.WIN_LOSE_HEADER)).Split('\n')[0];
		}

		// Подписываемся на событие
		OnChangeCoins(Upgrade.GetCoins());
		Upgrade.onChangeCoins += OnChangeCoins;
	}

	public void ToggleSound(bool value) {
		if (value != SoundMusic.isOnSound) {
			SoundMusic.isOnSound = value;
		}
	}

	public void OpenLevelSelect() {
		restartExitMenu.Show(
			LocalizedTexts.GetValue(TEXT_ID.POPUP_EXIT2MAIN_HEADER),
			LocalizedTexts.values[GameLogic.lifeSpent ? (int)TEXT_ID.POPUP_EXIT2MAIN_TEXT1 : (int)TEXT_ID.POPUP_EXIT2MAIN_TEXT2].values[(int)Localization_APvDZ.language],
			GameLogic.lifeSpent,
			true,
			true,
			this,
			(result) => {
				if (result) {
					loadingMenu.Open();
					// The demo location returns to menu index 0; every other location returns to
					// index 2.
					MenuController.startMenuIndex = (GameLogic.levelLocationNumber == (int)LOCATIONS.DEMO ? 0 : 2);
					Application.LoadLevelAsync("interface");
				}
			});
		restartExitMenu.description.alignment = GameLogic.lifeSpent ? TextAnchor.MiddleLeft : TextAnchor.MiddleCenter;
	}

	public void OnDestroy() {
		// Отписываемся от событий
		Upgrade.onChangeCoins -= OnChangeCoins;
	}

	/// <summary>
	/// The badge is hidden when the two counts for this coin value sum to zero.
	/// </summary>
	protected void OnChangeCoins(int value) {
		int count = Upgrade.GetShopEnabledSpecCount(value) + Upgrade.GetShopEnabledPlantCount(value);
		shopCount.transform.parent.gameObject.SetActive(count > 0);
		shopCount.text = count.ToString();
	}
}
