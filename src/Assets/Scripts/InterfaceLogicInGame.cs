/*
 * Handles every interface click during a level through one handler, _Click, which is attached to
 * IF_Interface.Click for this component's lifetime. Each click is logged and makes a sound, and a
 * click that an on-screen special hint doesn't allow is dropped; otherwise the handler switches on
 * the action to pause, restart or leave the level, buy items, use specials, play rewarded video,
 * post achievements or open menus. Several cases call _Click again with a translated action and
 * value. _backMenu records where Back returns; after a game-over choice it holds a negative code
 * for that choice. PrepearShowOffer picks a shop item to advertise, and PlayMusic switches the
 * level's track.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InterfaceLogicInGame : MonoBehaviour
{
	/// <summary>
	/// Optional; when assigned, Awake rescales it to match the cell size.
	/// </summary>
	public Transform backGroung;
	/// <summary>
	/// Indexed by (int)IN_GAME_TRACK in PlayMusic, so it needs one clip per track value that is
	/// played.
	/// </summary>
	public AudioClip[] musics;

	/// <summary>
	/// Menu to return to on BACK/GO_TO_MENU. GAMEOVER_LEVEL stores -1 - value here, so value 1
	/// becomes -2 and the BACK case decodes it as -1 - (-2) = 1.
	/// </summary>
	private IF_MENU_ID _backMenu;

	public void Awake()
	{
		if (backGroung != null)
		{
			// Scale is the cell size divided by 0.8, so a cell size of 0.8 gives a scale of 1 and
			// a cell size of 1.6 gives 2.
			backGroung.localScale = new Vector3(CONST.CELL_SIZE.x / 0.8f, CONST.CELL_SIZE.y / 0.8f, 1f);
		}
	}

	public void Start()
	{
		// Paired with the removal in OnDestroy so that the static event never calls a destroyed
		// instance.
		IF_Interface.Click += _Click;
	}

	public void OnDestroy()
	{
		IF_Interface.Click -= _Click;
	}

	/// <summary>
	/// Static, so it is shared by every instance and kept across level reloads; PrepearShowOffer
	/// uses it to show a full-screen offer on every third loss.
	/// </summary>
	private static int loseCountFullScreen = 0;

	private bool _Click(IF_ACTION action, int value)
	{
		// Statistics and the click sound come before the hint gate, so blocked clicks are still
		// logged and still make a sound.
		ApplicationStatistics.Click(action, value, IF_Menu.active != null ? IF_Menu.active.id : IF_MENU_ID.NONE, GameLogic.levelLocationNumber);
		InputManager.Interface.ClickSound();
		
		// Tutorial gate. While specHint[0], [1] or [2] is active, only LEVEL_LOCATION_UPGRADE_SPEC
		// with the value equal to that hint's index gets through. specHint[3] lets through only
		// the shop, achievements-back, click-sound and posting actions. A visible specHint[4]
		// allows only SHOP_PLANT.
		if ( ((InterfaceAPvDZ) InputManager.Interface ).specHint[0].IsActive() && (action == IF_ACTION.LEVEL_LOCATION_UPGRADE_SPEC && value != 0 || action != IF_ACTION.LEVEL_LOCATION_UPGRADE_SPEC)
		     || ((InterfaceAPvDZ) InputManager.Interface).specHint[1].IsActive() && (action == IF_ACTION.LEVEL_LOCATION_UPGRADE_SPEC && value != 1 || action != IF_ACTION.LEVEL_LOCATION_UPGRADE_SPEC)
		     || ((InterfaceAPvDZ) InputManager.Interface).specHint[2].IsActive() && (action == IF_ACTION.LEVEL_LOCATION_UPGRADE_SPEC && value != 2 || action != IF_ACTION.LEVEL_LOCATION_UPGRADE_SPEC)
		     || ((InterfaceAPvDZ) InputManager.Interface).specHint[3].IsActive() && action != IF_ACTION.SHOP && action != IF_ACTION.MIX_ACHIEVEMENTS_BACK && action != IF_ACTION.CLICK_SOUND && action != IF_ACTION.MIX_POSTING_FACEBOOK && action != IF_ACTION.MIX_POSTING_TWITTER
               || ((InterfaceAPvDZ) InputManager.Interface).specHint[4].renderer.enabled && action != IF_ACTION.SHOP_PLANT)
		{
			return false;
		}
		
		switch (action)
		{
			case IF_ACTION.MIX_LEVEL_TO_MENU:
				IF_Menu.Activate(IF_MENU_ID.WORLD_MAP);
				((InterfaceAPvDZ) InputManager.Interface).successBack.action = IF_ACTION.NONE;
				// Levels are numbered location * 30 + level, so 89 is the last level of location
				// 2. The final scene loads only once, because needMove is cleared whenever the
				// player leaves that level.
				if (GameLogic.locationNumber * 30 + GameLogic.levelNumber >= 89 && LocationsContainer.needMove)
				{
					LocationsContainer.needMove = false;
					Application.LoadLevelAsync("05_final");
				}
				else
				{
					if (GameLogic.locationNumber * 30 + GameLogic.levelNumber >= 89)
					{
						LocationsContainer.needMove = false;
					}
					// A negative locationNumber returns to the main menu instead of the location
					// menu.
					IF_Interface.menuID = GameLogic.locationNumber >= 0 ? IF_MENU_ID.LEVEL_LOCATION : IF_MENU_ID.MENU_MAIN;
					Application.LoadLevelAsync("01_menu_logic");
				}
				return false;
			
			case IF_ACTION.SHOP_BUY:
			case IF_ACTION._GAMEOVER_RESTART:
				// Restart and SHOP_BUY both become GAMEOVER 2 (exit). The recursive call logs the
				// click again, plays the sound again and goes through the hint gate again.
				return _Click(IF_ACTION.GAMEOVER, 2);
			
			case IF_ACTION.PAUSE:
				return _Click(IF_ACTION.GAMEOVER, 0);
			
			case IF_ACTION.GAMEOVER:
				switch (value)
				{
					case 0: // Pause
						// Pausing after the level has ended is refused and returns false.
						if (!GameLogic.isEnd)
						{
							GameLogic.Pause();
						}
						else
						{
							return false;
						}
						break;
					case 1: // Continue
						GameLogic.UnPause();
						break;
					case 2: // Exit
						// Exit unpauses before GameOver(false).
						GameLogic.UnPause();
						GameLogic.GameOver(false);
						break;
					case 3: // Buy Life
						// Returns false here, unlike the other game-over choices, which fall
						// through to true.
						ShopLogic.BuyAditionalLife();
						return false;
				}
				break;
			
			case IF_ACTION.MIX_LEVEL_START:
				// Values 100 and 101 only refresh the restart and exit popup labels. The first
				// text set is used when a life was spent in a real location; the second set is
				// used otherwise.
				if (value == 100 || value == 101)
				{
					((InterfaceAPvDZ) InputManager.Interface).restartLabel.SetText(LocalizedTexts.values[GameLogic.lifeSpent && GameLogic.locationNumber >= 0 ? (int)TEXT_ID.POPUP_RESTART_TEXT1 : (int)TEXT_ID.POPUP_RESTART_TEXT2].values[(int)Localization_APvDZ.language]);
					((InterfaceAPvDZ) InputManager.Interface).exitLabel.SetText(LocalizedTexts.values[GameLogic.lifeSpent && GameLogic.locationNumber >= 0 ? (int)TEXT_ID.POPUP_EXIT2MAIN_TEXT1 : (int)TEXT_ID.POPUP_EXIT2MAIN_TEXT2].values[(int)Localization_APvDZ.language]);
				}
				else if (Upgrade.GetLifes() > 0)
				{
					// The level starts only while lives remain. With no lives, the no-life menu
					// opens, its close button is pointed back at the current menu, and the video
					// button is disabled if no rewarded video can be shown.
					GameLogic.PreStartLevel();
					PlayMusic(IN_GAME_TRACK.MAIN);
				}
				else
				{
					((InterfaceAPvDZ) InputManager.Interface).shopLifeClose.menuID = IF_Menu.active.id;
					((InterfaceAPvDZ) InputManager.Interface).shopLifeClose.popup = false;
					IF_Menu.Activate(IF_MENU_ID.MIX_NO_LIFE, true);
					ApplicationStatistics.NoMoreLives("Restart");

					((InterfaceAPvDZ) InputManager.Interface).shopLifeVideo.SetDisable(!RewardedVideo.canShow);
					return false;
				}
				break;

			case IF_ACTION.LEVEL_LOCATION_UPGRADE_SPEC:
				// Spec 0 annihilates, spec 1 slows and freezes enemies, and spec 2 restores
				// health. When UseSpec fails, ShowNeedSpec gets the index reversed: 0 gives 2, 1
				// gives 1 and 2 gives 0. This case always returns false.
				Debug.Log("Use spec " + value);
				switch (value)
				{
					case 0:
						if (Upgrade.UseSpec(value))
						{
							GameLogic.Annihilation();
							((InterfaceAPvDZ) InputManager.Interface).AfterUpgrade();
						}
						else
						{
							((InterfaceAPvDZ) InputManager.Interface).ShowNeedSpec(2);
						}
						break;
					case 1:
						if (Upgrade.UseSpec(value))
						{
							// Points scale with the count returned; if SlowdownAll returns 5, then
							// 5 * SLOWDOWN_POINTS points are added.
							GameLogic.AddPoints(BaseEnemy.SlowdownAll() * CONST.SLOWDOWN_POINTS, "SLOWDOWN ENEMIES");
							GameLogic.TakeBonus(BONUS_TYPE.FROZE);
							Enemies.Untouchable();
							((InterfaceAPvDZ) InputManager.Interface).AfterUpgrade();
						}
						else
						{
							((InterfaceAPvDZ) InputManager.Interface).ShowNeedSpec(1);
						}
						break;
					case 2:
						if (Upgrade.UseSpec(value))
						{
							GameLogic.AddPoints(Fertilizer.RestoreHealth() * CONST.FIRST_AID_POINTS, "RESTORE HEALTH");
							((InterfaceAPvDZ) InputManager.Interface).AfterUpgrade();
						}
						else
						{
							((InterfaceAPvDZ) InputManager.Interface).ShowNeedSpec(0);
						}
						break;
				}
				return false;
			
			case IF_ACTION.MIX_LEVEL_COMPLETE:
				break;
			
			case IF_ACTION.MIX_RATING:
				switch (value)
				{
					case  0:
						// Value 0 requests scores and avatars, value 1 invites friends, and any
						// other value does nothing; the case always returns false.
						Singleton<RequestsServer>.Instance.GetScoresAndAvatars(true, false, null);
						break;
					case  1:
						SocialIntegrationBinding.FacebookInviteFriends(Singleton<RequestsServer>.Instance.InviteFriends);
						break;
				}
				return false;
			
			case IF_ACTION.SHOP:
				// Any value above -100 is a real shop visit. fPost and tPost send -100 when
				// offline, and that value only records the current popup or menu as the Back
				// target.
				if (value > -100)
				{
					Debug.Log(">>> GO TO SHOP");
					// Each shop visit lowers the persisted win counter; the setter stops it at 0.
					winCount--;
					// Only non-negative values overwrite _backMenu. Negative values come from the
					// offer button and keep the menu saved by GAMEOVER_LEVEL.
					if (value >= 0)
					{
						_backMenu = IF_Menu.active.id;
					}

					// Analytics name the source: the offer popup, or else the saved back menu.
					if (IF_Menu.activePopup != null && IF_Menu.activePopup.id == IF_MENU_ID.C08_LOSE_TRY_OFFER)
					{
						FlurryBinding.LogEvent(IF_Menu.active.id == IF_MENU_ID.MIX_LEVEL_LOSE ? "In_shop_from_Shopping_offer" : "In_shop_from_PopUp_its_Shopping_Time");
						ApplicationStatistics.GoToShop(IF_Menu.active.id == IF_MENU_ID.MIX_LEVEL_LOSE ? "Shopping_offer" : "Shopping_Time");
					}
					else
					{
						switch (_backMenu)
						{
							case IF_MENU_ID.PAUSE:
								FlurryBinding.LogEvent("In_shop_from_Menu_Pause");
								ApplicationStatistics.GoToShop("Pause");
								break;
							case IF_MENU_ID.MIX_LEVEL_WIN:
								FlurryBinding.LogEvent("In_shop_from_Win");
								ApplicationStatistics.GoToShop("Win");
								break;
							case IF_MENU_ID.MIX_LEVEL_LOSE:
								FlurryBinding.LogEvent("In_shop_from_Lose");
								ApplicationStatistics.GoToShop("Lose");
								break;
						}

						// For values 0 and 1, when some shop item is affordable and hint 3 is not
						// showing, the player is sent to the plant shop (or the level shop if no
						// plant is affordable) and the click stops here.
						if (Upgrade.GetShopEnabledCount(Upgrade.GetCoins()) > 0 && value <= 1 && value >= 0 && !((InterfaceAPvDZ) InputManager.Interface).specHint[3].renderer.enabled)
						{
							IF_Menu.Activate(Upgrade.GetShopEnabledPlantCount(Upgrade.GetCoins()) > 0 ? IF_MENU_ID.MIX_LEVEL_TO_SHOP_PLANT : IF_MENU_ID.MIX_LEVEL_TO_SHOP_LEVEL);
							return false;
						}
					}

					// Advances the tutorial from hint 3 to hint 4.
					if (((InterfaceAPvDZ) InputManager.Interface).specHint[3].renderer.enabled)
					{
						((InterfaceAPvDZ) InputManager.Interface).specHint[3].SetVisible(false);
						((InterfaceAPvDZ) InputManager.Interface).specHint[4].SetVisible(true);
					}

					// Negative values decode the offerButton.value that PrepearShowOffer writes as
					// -result - 1. For example, -20 becomes 19, which sets containerShop[1].clck =
					// 6; -9 becomes 8, which sets containerShop[1].clck = (8 % 7) * 2 = 2.
					if (value < 0)
					{
						value = -value - 1;
						if (value < 30)
						{
							if (value == 19) // spec 10 hp
							{
								((InterfaceAPvDZ) InputManager.Interface).containerShop[1].clck = 6;
							}
							else if (value >= 17) // spec upgrade loc
							{
								((InterfaceAPvDZ) InputManager.Interface).containerShop[0].clck = value - 10;
							}
							else if (value >= 10) // spec buff
							{
								((InterfaceAPvDZ) InputManager.Interface).containerShop[0].clck = value - 3;
							}
							else // plant
							{
								((InterfaceAPvDZ) InputManager.Interface).containerShop[value < 7 ? 0 : 1].clck = (value % 7) * (value < 7 ? 1 : 2);
							}
						}
						else // buff level
						{
							// Values of 30 and above carry the +30 that PrepearShowOffer adds
							// outside the first location. For example, 38 becomes 8, which gives
							// containerShop[1].clck = (8 % 7) * 2 + 1 = 3.
							value -= 30;

							((InterfaceAPvDZ) InputManager.Interface).containerShop[value < 7 ? 0 : 1].clck = (value % 7) * (value < 7 ? 1 : 2) + 1;
						}
						// Opens the shop menu that PrepearShowOffer stored on the offer button.
						IF_Menu.Activate(((InterfaceAPvDZ) InputManager.Interface).offerButton.menuID);
						return false;
					}
				}
				else if (IF_Menu.activePopup != null)
				{
					_backMenu = IF_Menu.activePopup.id;
				}
				else
				{
					_backMenu = IF_Menu.active.id;
				}
				break;
			
			case IF_ACTION.SHOP_PLANT:
				// 333 buys the full upgrade of the entity whose index in TEMP_UPGRADE_LEVEL
				// matches the current level. Array.IndexOf returns -1 when the level isn't listed.
				if (value == 333)
				{
					ShopLogic.BuyFullPlant(Array.IndexOf(CONST.TEMP_UPGRADE_LEVEL, GameLogic.levelLocationNumber));
				}
				else
				{
					ShopLogic.BuyPlant(value, true);

					// Buying a plant during hint 4 ends the tutorial step and points the success
					// screen's back button at the win menu.
					if (((InterfaceAPvDZ) InputManager.Interface).specHint[4].renderer.enabled)
					{
						((InterfaceAPvDZ) InputManager.Interface).specHint[4].SetVisible(false);
						((InterfaceAPvDZ) InputManager.Interface).successBack.menuID = IF_MENU_ID.MIX_LEVEL_WIN;
					}
				}
				break;
			
			case IF_ACTION.SHOP_SPEC:
				ShopLogic.BuySpec(value, true, IF_Menu.active.id, true);
				break;
			
			case IF_ACTION.SHOP_NEED_SPEC:
				// Falls through to true only when the purchase succeeded.
				if (!ShopLogic.BuyNeedSpec(value, false, IF_MENU_ID.NONE, true))
				{
					return false;
				}
				break;
			
			case IF_ACTION.GET_MORE_LIFE_VIDEO:
				IF_Menu.Activate(IF_MENU_ID.MIX_GET_MORE_LIFE_VIDEO, true);
				// Read after the video popup is activated. It is restored when the video result is
				// neither non-negative nor -1.
				IF_MENU_ID back = IF_Menu.active.id;
				if (Application.internetReachability == NetworkReachability.NotReachable)
				{
					IF_Menu.Activate(IF_MENU_ID.MIX_ERROR_NO_LIFE, true);
				}
				else
				{
					// A non-negative result restores that many lives and restarts the level
					// through the event. -1 shows the no-video error, and any other value returns
					// to the saved menu.
					RewardedVideo.Show(result =>
					{
						if (result >= 0)
						{
							// For example, a result of 2 calls UnSpendLife(1) twice.
							for (var i = 0; i < (int)result; i++)
							{
								Upgrade.UnSpendLife(1);
							}

							// Raising a null event throws, so the restart is skipped when nothing
							// is subscribed.
							if (IF_Interface.Click != null)
							{
								IF_Interface.Click(IF_ACTION.LEVEL_LOCATION, -1);
								IF_Interface.Click(IF_ACTION.MIX_LEVEL_START, -1);
							}

							InputManager.Interface.ClickSound(1);
						}
						else if (result == -1)
						{
							IF_Menu.Activate(IF_MENU_ID.MIX_ERROR_NO_VIDEO, true);
						}
						else
						{
							IF_Menu.Activate(back);
						}
					});
				}
				break;

			case IF_ACTION.SHOP_SUPER:
				ShopLogic.BuySuper(value, true);
				break;
			
			case IF_ACTION.BUY_NOT_ENOUGH:
			case IF_ACTION.SHOP_COIN:
				ShopLogic.BuyCoin(value, true);
				break;
			
			case IF_ACTION.GO_TO_MENU:
			case IF_ACTION.BACK:
				// Closing the internet-problem popup returns to the menu that SHOP -100 recorded.
				if (IF_Menu.activePopup != null && IF_Menu.activePopup.id == IF_MENU_ID.C11_INTERNET_PROBLEM)
				{
					IF_Menu.Activate(_backMenu);
				}
				else if ((int)_backMenu < 0)
				{
					// Decodes the game-over choice. An even value means restart, and with no lives
					// the player goes back to the win screen (value 0) or the lose screen (value
					// 2). An odd value leaves to the location menu.
					value = -1 - (int)_backMenu;

					if (value % 2 == 0 && Upgrade.GetLifes() <= 0)
					{
						IF_Menu.Activate(value / 2 == 0 ? IF_MENU_ID.MIX_LEVEL_WIN : IF_MENU_ID.MIX_LEVEL_LOSE);
					}
					else
					{
						IF_Interface.menuID = value % 2 == 1 ? IF_MENU_ID.LEVEL_LOCATION : IF_Interface.menuID;
						_Click(value % 2 == 0 ? IF_ACTION.MIX_LEVEL_START : IF_ACTION.MIX_LEVEL_TO_MENU, 0);
					}
				}
				else
				{
					// A non-negative _backMenu is an ordinary menu and is reactivated directly.
					IF_Menu.Activate(_backMenu);
					GameLogic.AfterUpgrade();
				}
				
				return false;
			
			case IF_ACTION.MIX_ACHIEVEMENTS_BACK:
				// Shows queued achievements one by one, and returns to the win or lose screen only
				// after the queue is empty.
				if (APvDZ_Progress.newAchievements.Count <= 0)
				{
					_backMenu = GameLogic.isLose ? IF_MENU_ID.MIX_LEVEL_LOSE : IF_MENU_ID.MIX_LEVEL_WIN;
					IF_Menu.Activate(_backMenu);
					GameLogic.AfterUpgrade();
				}
				else
				{
					((InterfaceAPvDZ) InputManager.Interface).ShowGotAchievement();
				}
				return false;
			
			case IF_ACTION.MUSIC:
				ApplicationStatistics.ToggleSound(((InterfaceAPvDZ) InputManager.Interface).ToggleSound());
				break;
			
			case IF_ACTION.CLICK_SOUND:
				// CLICK_SOUND is used to set the Back target directly from its value.
				_backMenu = (IF_MENU_ID)value;
				break;
			
			case IF_ACTION.GAMEOVER_LEVEL:
				// Value parity picks the choice: even restarts and odd leaves to the location
				// menu. Values below 2 come from a win and others from a loss, as
				// PrepearShowOffer(value < 2) and the statistics below show.
				Debug.Log(IF_ACTION.GAMEOVER_LEVEL + " " + value + " " + winCount);
				// The offer-close buttons are set to carry out the same choice later.
				foreach (var button in ((InterfaceAPvDZ) InputManager.Interface).offerClose)
				{
					button.value = 0;
					button.menuID = value % 2 == 1 ? IF_MENU_ID.LEVEL_LOCATION : IF_MENU_ID.NONE;
					button.action = value % 2 == 0 ? IF_ACTION.MIX_LEVEL_START : IF_ACTION.MIX_LEVEL_TO_MENU;
				}
				_backMenu = (IF_MENU_ID)(-1 - value);
				// Leaving after a win (value 1) on a level listed in TEMP_UPGRADE_LEVEL, while
				// that entity's upgrade is still below 2, shows the temporary-upgrade popup
				// instead of an offer.
				if (value == 1 && Array.IndexOf(CONST.TEMP_UPGRADE_LEVEL, GameLogic.levelLocationNumber) >= 0 && Upgrade.GetValue((UPGRADE_ENTITY)Array.IndexOf(CONST.TEMP_UPGRADE_LEVEL, GameLogic.levelLocationNumber)) < 2)
				{
					var tempValue = Upgrade.GetValue((UPGRADE_ENTITY)Array.IndexOf(CONST.TEMP_UPGRADE_LEVEL, GameLogic.levelLocationNumber));
					var entity = Array.IndexOf(CONST.TEMP_UPGRADE_LEVEL, GameLogic.levelLocationNumber);
					((InterfaceAPvDZ) InputManager.Interface).AfterUpgrade();
					// Maps the entity index to an icon index; entities outside 0..6 would fall
					// outside this table.
					var plant = new int[] { 0, 1, 5, 3, 4, 2, 6 }[entity];
					// The XOR decides visibility. With tempValue 0, icons 1, 2, 4 and 5 show; with
					// tempValue 1, only icons 0 and 3 show.
					for (int i = 0; i < 6; i++)
					{
						((InterfaceAPvDZ) InputManager.Interface).tempUpgradePlantIcon[i].SetIndex(plant);
						((InterfaceAPvDZ) InputManager.Interface).tempUpgradePlantIcon[i].transform.parent.gameObject.SetActive((i % 3 == 0) ^ (tempValue == 0));
					}

					var price = 0;
					// Sums the price of each level still missing up to 2, with 8 prices per level.
					// For example, tempValue 0 and entity 3 add PRICE_PLANT[3] and
					// PRICE_PLANT[11].
					for (var j = tempValue; j < 2; j++)
					{
						price += CONST.PRICE_PLANT[j * 8 + entity];
					}

					((InterfaceAPvDZ) InputManager.Interface).tempUpgradePrice.SetText(price.ToString() + "☭");
					IF_Menu.Activate(IF_MENU_ID.WIN_UPGRADE_PLANT);

					var flurryEvent = "Temporary_ench_Shown";
					var flurryParams = new Dictionary<string, string>();
					flurryParams.Add("lvl 0", tempValue == 0 ? ((UPGRADE_ENTITY)entity).ToString() : "0");
					flurryParams.Add("lvl 1", tempValue == 1 ? ((UPGRADE_ENTITY)entity).ToString() : "0");
					
					FlurryBinding.LogEvent(flurryEvent, flurryParams);
				}
				else if (PrepearShowOffer(value < 2))
				{
					// PrepearShowOffer has already filled in and activated the offer popup; this
					// activates it again.
					IF_Menu.Activate(IF_MENU_ID.C08_LOSE_TRY_OFFER, true);
				}
				else
				{
					// With no offer to show, the choice runs at once.
					IF_Interface.menuID = value % 2 == 1 ? IF_MENU_ID.LEVEL_LOCATION : IF_Interface.menuID;
					_Click(value % 2 == 0 ? IF_ACTION.MIX_LEVEL_START : IF_ACTION.MIX_LEVEL_TO_MENU, 0);
				}

				// Only restarts are logged: value 0 as a win and value 2 as a loss.
				if (value % 2 == 0)
				{
					ApplicationStatistics.RestartLevel(value == 0 ? "Win" : "Lose", GameLogic.levelLocationNumber);
				}

				return false;
			
			case IF_ACTION.MIX_POSTING_FACEBOOK:
			{
				FlurryBinding.LogEvent("Facebook_pop_up");
				// The share button is disabled right after the attempt, whatever the outcome.
				fPost((ACHIEVEMENT) value);
				((InterfaceAPvDZ) InputManager.Interface).socialButton[0].SetDisable(true);
				
				break;
			}
			
			case IF_ACTION.MIX_POSTING_TWITTER:
			{
				FlurryBinding.LogEvent("Twitter_pop_up");
				tPost((ACHIEVEMENT) value);
				((InterfaceAPvDZ) InputManager.Interface).socialButton[1].SetDisable(true);

				break;
			}
				
			case IF_ACTION.OFFERPAL_SHOW_FULL_SCREEN_CLOSE:
				// value names the action to run afterwards, with value 1; the special value 500
				// skips closing the not-enough popup.
				if (value != 500)
				{
					ShopLogic.CloseNotEnough();
				}
				TapjoyOffers.Instance.ShowFullScreen(TapjoyOffers.EVENT_NAME.NEED_COIN);
				return _Click((IF_ACTION)value, 1);

			case IF_ACTION.BUY_COINS_LINK:
				if (String.IsNullOrEmpty(APvDZ_Platform.buyLink))
				{
					Debug.Log("No link!");
					// With no purchase link configured, the player falls back to in-app coin pack
					// 7.
					ShopLogic.BuyCoin(7, true);
				}
				else
				{
					Application.OpenURL(APvDZ_Platform.buyLink);
				}
				
				break;
			
			case IF_ACTION.MIX_ACTION_SHOW_1:
				// The pending choice callback fires once and is then cleared, so a second click
				// does nothing.
				if (((InterfaceAPvDZ) InputManager.Interface).choiceCallback != null)
				{
					((InterfaceAPvDZ) InputManager.Interface).choiceCallback(0);
					((InterfaceAPvDZ) InputManager.Interface).choiceCallback = null;
				}
				break;
			case IF_ACTION.MIX_ACTION_SHOW_2:
				if (((InterfaceAPvDZ) InputManager.Interface).choiceCallback != null)
				{
					((InterfaceAPvDZ) InputManager.Interface).choiceCallback(1);
					((InterfaceAPvDZ) InputManager.Interface).choiceCallback = null;
				}
				break;
			case IF_ACTION.MIX_ACTION_SHOW_3:
				if (((InterfaceAPvDZ) InputManager.Interface).choiceCallback != null)
				{
					((InterfaceAPvDZ) InputManager.Interface).choiceCallback(2);
					((InterfaceAPvDZ) InputManager.Interface).choiceCallback = null;
				}
				break;
			case IF_ACTION.MIX_SHOW_ERROR:
				IF_Menu.Activate(IF_Menu.active.id);
				break;
			case IF_ACTION.MIX_ERROR_NO_LIFE:
				// When online, values below -1 use the buy-lives event. When offline, values below
				// -1 show the no-life error.
				if (Application.internetReachability != NetworkReachability.NotReachable)
				{
					var rewardMode = TapjoyOffers.EVENT_NAME.NO_LIFE;
					if (value < -1)
					{
						rewardMode = TapjoyOffers.EVENT_NAME.BUY_LIVES;
					}
					TapjoyOffers.Instance.ShowFullScreen(rewardMode);
				}
				else if (value < -1)
				{
					IF_Menu.Activate(IF_MENU_ID.MIX_ERROR_NO_LIFE, true);
				}

				if (value >= 0)
				{
					// Non-negative values encode a follow-up action as action * 100 + value; for
					// example, 1203 replays action 12 with value 3.
					return _Click((IF_ACTION)(value / 100), value % 100);
				}
				break;
		}

		return true;
	}

	/// <summary>
	/// Posts an achievement to Facebook. It stops early while a post is pending (flag shared with
	/// the main menu), when the achievement was already posted, or when offline. When offline, it
	/// first sends SHOP -100 so that Back returns to the current menu, then opens the internet
	/// popup.
	/// </summary>
	private void fPost(ACHIEVEMENT id)
	{
		if (InterfaceLogicMainMenu.fPosting)
		{
			return;
		}

		if (APvDZ_Progress.WasPostedFacebook(id))
		{
			return;
		}

		if (Application.internetReachability == NetworkReachability.NotReachable && IF_Interface.Click != null)
		{
			IF_Interface.Click(IF_ACTION.SHOP, -100);
			IF_Menu.Activate(IF_MENU_ID.C11_INTERNET_PROBLEM, true);
			return;
		}
		
		InterfaceLogicMainMenu.fPosting = true;
		// The description is split on newlines; parts 1 and 2 are used, so it must have at least
		// three lines. Part 2 is appended only when non-empty.
		var contextArr = AchievementDesc.list[(int) id].description[(int) Localization_APvDZ.language].Split(new char[] {'\n'});
		var message = 
			LocalizedTexts.values[(int)TEXT_ID.DONE].values[(int) Localization_APvDZ.language]
			+ " " + contextArr[1];
		if (!string.IsNullOrEmpty(contextArr[2]))
		{
			message += " " + contextArr[2];
		}
		message += "\nin \"Zombie Harvest\"\n#zombieharvest";

		// A true return means the post is pending. The callback records success, clears the flag
		// and refreshes the open achievement view. A false return clears the flag at once.
		if (SocialIntegrationBinding.FaceBookWallPost(
			message,
			APvDZ_Platform.social_link[2] + APvDZ_Progress.GetAchievementFileName(id) + ".png",
			APvDZ_Platform.social_link[1],
			res =>
			{
				if (res)
				{
					APvDZ_Progress.PostFacebook(id);
				}

				InterfaceLogicMainMenu.fPosting = false;
				var container = ((InterfaceAPvDZ) InputManager.Interface).achievementContainer;
				if (container.currentOpen != null)
				{
					container.currentOpen.OnEnable();
				}
			}))
		{
			var container = ((InterfaceAPvDZ) InputManager.Interface).achievementContainer;
			if (container.currentOpen != null)
			{
				container.currentOpen.OnEnable();
			}
		}
		else
		{
			InterfaceLogicMainMenu.fPosting = false;
		}
	}

	/// <summary>
	/// Coroutine that waits two seconds and then reports a random success or failure to the
	/// Facebook result handler.
	/// </summary>
	private IEnumerator FPosting()
	{
		yield return new WaitForSeconds(2);
		SocialIntegrationBinding.FaceBookWallPostResult(UnityEngine.Random.value > 0.5f);
	}

	/// <summary>
	/// Same flow as fPost for Twitter. The image is passed as a bare file name, without the
	/// social_link[2] prefix.
	/// </summary>
	private void tPost(ACHIEVEMENT id)
	{
		if (InterfaceLogicMainMenu.tPosting)
		{
			return;
		}

		if (APvDZ_Progress.WasPostedTwitter(id))
		{
			return;
		}

		if (Application.internetReachability == NetworkReachability.NotReachable && IF_Interface.Click != null)
		{
			IF_Interface.Click(IF_ACTION.SHOP, -100);
			IF_Menu.Activate(IF_MENU_ID.C11_INTERNET_PROBLEM, true);
			return;
		}
		
		InterfaceLogicMainMenu.tPosting = true;
		var contextArr = AchievementDesc.list[(int) id].description[(int) Localization_APvDZ.language].Split(new char[] {'\n'});
		var message = 
			LocalizedTexts.values[(int)TEXT_ID.DONE].values[(int) Localization_APvDZ.language]
			+ " " + contextArr[1];
		if (!string.IsNullOrEmpty(contextArr[2]))
		{
			message += " " + contextArr[2];
		}
		message += "\n#ZombieHarvest";

		if (SocialIntegrationBinding.TwitterWallPost(
			message,
			APvDZ_Progress.GetAchievementFileName(id) + ".png",
			APvDZ_Platform.social_link[0],
			res =>
			{
				if (res)
				{
					APvDZ_Progress.PostTwitter(id);
				}

				InterfaceLogicMainMenu.tPosting = false;
				var container = ((InterfaceAPvDZ) InputManager.Interface).achievementContainer;
				if (container.currentOpen != null)
				{
					container.currentOpen.OnEnable();
				}
			}))
		{
			var container = ((InterfaceAPvDZ) InputManager.Interface).achievementContainer;
			if (container.currentOpen != null)
			{
				container.currentOpen.OnEnable();
			}
		}
		else
		{
			InterfaceLogicMainMenu.tPosting = false;
		}
	}

	/// <summary>
	/// Coroutine that waits two seconds and then reports a failed Twitter post.
	/// </summary>
	private IEnumerator TPosting()
	{
		yield return new WaitForSeconds(2);
		SocialIntegrationBinding.TwitterWallPostResult(false);
	}

	/// <summary>
	/// Persisted win counter. The setter stores negative values as 0 and saves immediately; SHOP
	/// lowers it and PrepearShowOffer resets it.
	/// </summary>
	public static int winCount
	{
		get
		{
			return PlayerPrefs.GetInt("_WinCount_",0);
		}
		set
		{
			PlayerPrefs.SetInt("_WinCount_", value > 0 ? value : 0);
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// Persisted loss counter, with the same clamping as winCount; PrepearShowOffer resets it.
	/// </summary>
	public static int loseCount
	{
		get
		{
			return PlayerPrefs.GetInt("_LoseCount_",0);
		}
		set
		{
			PlayerPrefs.SetInt("_LoseCount_", value > 0 ? value : 0);
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// Returns true only after it has filled in and activated the offer popup.
	/// </summary>
	private bool PrepearShowOffer(bool isWin)
	{
		if (!isWin)
		{
			// On losses, every third call shows a full-screen offer and resets the counter.
			if (++loseCountFullScreen > 2)
			{
				loseCountFullScreen = 0;
				TapjoyOffers.Instance.ShowFullScreen(TapjoyOffers.EVENT_NAME.SHOW_OFFER);
			}
		}

		Debug.Log("PrepearShowOffer + win:" + isWin + " ,winCount:" + winCount + " ,loseCount:" + loseCount + " pass7:" + (APvDZ_Progress.GetLevelPoints(0, 6) > 0));
		// An offer needs winCount of at least 3 after a win, or loseCount of at least 2 after a
		// loss, plus points on location 0, level 6.
		if (isWin && winCount < 3 || !isWin && loseCount < 2 || APvDZ_Progress.GetLevelPoints(0, 6) <= 0)
		{
			return false;
		}

		var levelNumber = GameLogic.levelLocationNumber;
		// After a win, the offer targets the next level, except after the last one (89).
		if (isWin && levelNumber < 89)
		{
			levelNumber++;
		}
		
		// Splits the level number, so 35 becomes location 1, level 5.
		var level = GameLogic.GetLevel(levelNumber / 30, levelNumber % 30);
		var plantsEnable = new bool[10];
		// A level with no plants enables every plant after a win and none after a loss. Otherwise
		// only its three plants are enabled.
		if (level.plants[0] == PLANT_TYPE.NONE && level.plants[1] == PLANT_TYPE.NONE && level.plants[2] == PLANT_TYPE.NONE)
		{
			for (int i = 0; i < 10; i++)
			{
				plantsEnable[i] = isWin;
			}
		}
		else
		{
			for (int i = 0; i < 10; i++)
			{
				plantsEnable[i] = false;
			}
			plantsEnable[(int)level.plants[0]] = true;
			plantsEnable[(int)level.plants[1]] = true;
			plantsEnable[(int)level.plants[2]] = true;
		}
		
		// The counter resets once the threshold is passed, even if no item is chosen below.
		if (isWin)
		{
			winCount = 0;
		}
		else
		{
			loseCount = 0;
		}

		var result = -1;
		var resultArray = new List<int>();
		var needSpecVisible = true;
		var needSpecVisibleLevel = int.MaxValue;
		var needBuySpec = new List<int>();
		// Finds the lowest spec level and collects the tied specs as codes 7, 8 and 9 (spec 2, 1,
		// 0). For example, levels 1, 0, 0 leave [8, 9]. Any negative spec hides the 10Hp offer.
		if (Upgrade.GetSpec(2) >= 0)
		{
			needSpecVisibleLevel = Upgrade.GetSpec(2);
			needBuySpec.Add(7);
		}
		else
		{
			needSpecVisible = false;
		}
		if (Upgrade.GetSpec(1) >= 0)
		{
			if (Upgrade.GetSpec(1) == needSpecVisibleLevel)
			{
				needBuySpec.Add(8);
			}
			else if (Upgrade.GetSpec(1) < needSpecVisibleLevel)
			{
				needSpecVisibleLevel = Upgrade.GetSpec(1);
				needBuySpec.Clear();
				needBuySpec.Add(8);
			}
		}
		else
		{
			needSpecVisible = false;
		}
		if (Upgrade.GetSpec(0) >= 0)
		{
			if (Upgrade.GetSpec(0) == needSpecVisibleLevel)
			{
				needBuySpec.Add(9);
			}
			else if (Upgrade.GetSpec(0) < needSpecVisibleLevel)
			{
				needSpecVisibleLevel = Upgrade.GetSpec(0);
				needBuySpec.Clear();
				needBuySpec.Add(9);
			}
		}
		else
		{
			needSpecVisible = false;
		}

		if (needBuySpec.Count > 0)
		{
			// Picks one of the tied specs at random.
			resultArray.Add(needBuySpec[UnityEngine.Random.Range(0, needBuySpec.Count)]);
		}
		// 19 is added from location 1 on when all specs are owned; 18 is added from location 2 on
		// while the damage boost is missing.
		if (GameLogic.locationNumber > 0 && needSpecVisible)
		{
			resultArray.Add(19); // 10Hp
		}
		if (GameLogic.locationNumber > 1 && !Upgrade.IsAddDamage())
		{
			resultArray.Add(18); // BoostDamage
		}

		// Codes 0..6 offer a plant's first upgrade and 10..16 its second. Location 0 prefers 1
		// then 2; location 1 prefers 3, 4, then 5; locations 2 and 3 pick at random from every
		// eligible code.
		switch (GameLogic.locationNumber)
		{
			case 0:
				if (Upgrade.GetValue(UPGRADE_ENTITY.TOMATO) == 0 && plantsEnable[(int)PLANT_TYPE.TOMATO])
				{
					result = 1;
				}
				else if (Upgrade.GetValue(UPGRADE_ENTITY.PUMPKIN) == 0 && plantsEnable[(int)PLANT_TYPE.PUMPKIN])
				{
					result = 2;
				}
				else if (resultArray.Count > 0)
				{
					result = resultArray[UnityEngine.Random.Range(0, resultArray.Count)];
				}
				break;
			case 1:
				if (Upgrade.GetValue(UPGRADE_ENTITY.PEAS) == 0 && plantsEnable[(int)PLANT_TYPE.PEAS])
				{
					result = 3;
				}
				else if (Upgrade.GetValue(UPGRADE_ENTITY.CUCUMBER) == 0 && plantsEnable[(int)PLANT_TYPE.CUCUMBER])
				{
					result = 4;
				}
				else if (Upgrade.GetValue(UPGRADE_ENTITY.CORN) == 0 && plantsEnable[(int)PLANT_TYPE.CORN])
				{
					result = 5;
				}
				else
				{
					if (Upgrade.GetValue(UPGRADE_ENTITY.PEAS) == 1 && plantsEnable[(int)PLANT_TYPE.PEAS])
					{
						resultArray.Add(13);
					}
		
					if (Upgrade.GetValue(UPGRADE_ENTITY.CUCUMBER) == 1 && plantsEnable[(int)PLANT_TYPE.CUCUMBER])
					{
						resultArray.Add(14);
					}
		
					if (Upgrade.GetValue(UPGRADE_ENTITY.CORN) == 1 && plantsEnable[(int)PLANT_TYPE.CORN])
					{
						resultArray.Add(15);
					}

					if (resultArray.Count > 0)
					{
						result = resultArray[UnityEngine.Random.Range(0, resultArray.Count)];
					}
				}
				break;
			case 2:
			case 3:
				if (Upgrade.GetValue(UPGRADE_ENTITY.SUNFLOWER) == 0 && plantsEnable[(int)PLANT_TYPE.MELON])
				{
					resultArray.Add(0);
				}
				if (Upgrade.GetValue(UPGRADE_ENTITY.TOMATO) == 0 && plantsEnable[(int)PLANT_TYPE.TOMATO])
				{
					resultArray.Add(1);
				}

				if (Upgrade.GetValue(UPGRADE_ENTITY.PUMPKIN) == 0 && plantsEnable[(int)PLANT_TYPE.PUMPKIN])
				{
					resultArray.Add(2);
				}

				if (Upgrade.GetValue(UPGRADE_ENTITY.PEAS) == 0 && plantsEnable[(int)PLANT_TYPE.PEAS])
				{
					resultArray.Add(3);
				}

				if (Upgrade.GetValue(UPGRADE_ENTITY.CUCUMBER) == 0 && plantsEnable[(int)PLANT_TYPE.CUCUMBER])
				{
					resultArray.Add(4);
				}

				if (Upgrade.GetValue(UPGRADE_ENTITY.CORN) == 0 && plantsEnable[(int)PLANT_TYPE.CORN])
				{
					resultArray.Add(5);
				}

				if (Upgrade.GetValue(UPGRADE_ENTITY.PEPPER) == 0 && plantsEnable[(int)PLANT_TYPE.PEPPER])
				{
					resultArray.Add(6);
				}

				if (Upgrade.GetValue(UPGRADE_ENTITY.SUNFLOWER) == 1 && plantsEnable[(int)PLANT_TYPE.MELON])
				{
					resultArray.Add(10);
				}

				if (Upgrade.GetValue(UPGRADE_ENTITY.TOMATO) == 1 && plantsEnable[(int)PLANT_TYPE.TOMATO])
				{
					resultArray.Add(11);
				}

				if (Upgrade.GetValue(UPGRADE_ENTITY.PUMPKIN) == 1 && plantsEnable[(int)PLANT_TYPE.PUMPKIN])
				{
					resultArray.Add(12);
				}

				if (Upgrade.GetValue(UPGRADE_ENTITY.PEAS) == 1 && plantsEnable[(int)PLANT_TYPE.PEAS])
				{
					resultArray.Add(13);
				}

				if (Upgrade.GetValue(UPGRADE_ENTITY.CUCUMBER) == 1 && plantsEnable[(int)PLANT_TYPE.CUCUMBER])
				{
					resultArray.Add(14);
				}

				if (Upgrade.GetValue(UPGRADE_ENTITY.CORN) == 1 && plantsEnable[(int)PLANT_TYPE.CORN])
				{
					resultArray.Add(15);
				}

				if (Upgrade.GetValue(UPGRADE_ENTITY.PEPPER) == 1 && plantsEnable[(int)PLANT_TYPE.PEPPER])
				{
					resultArray.Add(16);
				}

				if (resultArray.Count > 0)
				{
					result = resultArray[UnityEngine.Random.Range(0, resultArray.Count)];
				}

				break;
		}
		
		// Texts: codes below 7 use ShopDesc[result*2], 19 uses SALE, 17 and 18 use entries 26 and
		// 27, and 10..16 drop by 10 and use result*2+1. Codes 7..9 use 14, 16 or 18. After the
		// drop, 13 becomes 3, so its icon, shop and button code match plant 3.
		if (result >= 0)
		{
			((InterfaceAPvDZ) InputManager.Interface).offerCaption[0].renderer.enabled = isWin;
			((InterfaceAPvDZ) InputManager.Interface).offerCaption[1].renderer.enabled = !isWin;

			var offerTexts = LocalizedTexts.values[isWin ? (int)TEXT_ID.OFFER_WIN : (int)TEXT_ID.OFFER_LOSE];
			var textItemName = "Name";
			if (result < 7)
			{
				textItemName = ShopDesc.list[result * 2].offerName.values[(int)Localization_APvDZ.language];
			}
			else if (result == 19)
			{
				textItemName = ShopDesc.list[(int)SHOP_ITEM.SALE].offerName.values[(int)Localization_APvDZ.language]; //10Hp
			}
			else if (result >= 17)
			{
				textItemName = ShopDesc.list[result - 17 + 26].offerName.values[(int)Localization_APvDZ.language]; //upgrade level
			}
			else if (result >= 10)
			{
				result -= 10;
				textItemName = ShopDesc.list[result * 2 + 1].offerName.values[(int)Localization_APvDZ.language]; //spec
			}
			else
			{
				textItemName = ShopDesc.list[(result - 7) * 2 + 14].offerName.values[(int)Localization_APvDZ.language]; //plant
			}

			((InterfaceAPvDZ) InputManager.Interface).offerText.SetText(offerTexts.values[(int)Localization_APvDZ.language].Replace("#", textItemName));
			((InterfaceAPvDZ) InputManager.Interface).offerIcon.SetIndex(result < 17 ? result : (result == 19 ? 13 : result - 6)); //7 - because offers icon's in 6 group, 17 - upgrades
			((InterfaceAPvDZ) InputManager.Interface).offerButton.menuID = result < 7 || result > 10 && result < 19 ? IF_MENU_ID.MIX_LEVEL_TO_SHOP_PLANT : IF_MENU_ID.MIX_LEVEL_TO_SHOP_LEVEL;

			// Swaps 7 and 8. Outside location 0, codes 7..9 then get +30. For example, 7 becomes
			// 8, then 38, and the button stores -39.
			if (result == 7 || result == 8)
			{
				result = 15 - result; //swap 7 & 8 for level inc items
			}
			if (result >= 7 && result <= 9 && GameLogic.locationNumber > 0) //add for lvl 2
			{
				result += 30;
			}

			((InterfaceAPvDZ) InputManager.Interface).offerButton.value = -result - 1;
			IF_Menu.Activate(IF_MENU_ID.C08_LOSE_TRY_OFFER, true);
			return true;
		}
		
		return false;
	}

	public void PlayMusic(IN_GAME_TRACK track)
	{
		// A lose track that is already playing is not restarted.
		if (track == IN_GAME_TRACK.LOSE && audio.clip == musics[(int) track] && audio.isPlaying)
		{
			return;
		}
		
		audio.clip = musics[(int) track];
		// Only the main track loops; the other tracks play once.
		audio.loop = track == IN_GAME_TRACK.MAIN;
		audio.Play();
	}
}
