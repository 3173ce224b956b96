/*
 * Runs one level from setup to result as a single scene-wide instance that static members reach
 * through `_this`, which Awake sets and OnDestroy clears. PreStartLevel loads the level, resets
 * per-round state and leaves the phase at START_LEVEL; StartLevel switches to PLAY. Update then
 * drives round timers, hints and the temporary upgrade offer, and after END_LEVEL it picks the
 * next scene or menu. The static getters expose the current level's data and fall back to null,
 * zero or defaults when no instance exists. Enemy, bonus and gadget events come in through static
 * calls that adjust points, box progress or plant state.
 */
using System;
using UnityEngine;

public partial class GameLogic:MonoBehaviour
{
	GAME_PHASE _phase;
	public PlantControl plants;

	public AllLevels allLevels;

	/// <summary>
	/// Level and location are packed into one number as location*30 + level, e.g. location 2, level
	/// 5 gives 65; the getters below recover 65%30 = 5 and 65/30 = 2.
	/// </summary>
	static int _levelLocationNumber = 0;

	public static int levelLocationNumber { get { return _levelLocationNumber; } }

	public static int levelNumber { get { return _levelLocationNumber%30; } }

	/// <summary>
	/// C# division truncates toward zero, so -31 yields location -1 and level -1, which GetLevel
	/// maps to the intro level.
	/// </summary>
	public static int locationNumber { get { return _levelLocationNumber/30; } }

	public static void SetLevelLocationNumber( int levelNumber, int locationNumber )
	{
		_levelLocationNumber = locationNumber * 30 + levelNumber;
	}

	public GameLevel curentLevel;
	static GameLogic _this;

	// Use this for initialization
	public void Awake()
	{
		_this = this;
	}

	public static bool inGame { get { return _this != null; } }

	/// <summary>
	/// Clears the temporary upgrade so the interface and later scenes see only permanent upgrades,
	/// and moves a negative location back to 0.
	/// </summary>
	public void OnDestroy()
	{
		_this = null;
		Upgrade.tempUpgrade = UPGRADE_ENTITY.ALL;
		if( InputManager.Interface != null )
			InputManager.Interface.AfterUpgrade();

	
		// For -31 this stores -1, whose location reads as 0 while the level part stays -1.
		if( locationNumber < 0 )
			SetLevelLocationNumber( levelNumber, 0 );
	}

	/// <summary>
	/// Needs a live instance; a negative levelNumber selects the intro text, otherwise the entry is
	/// indexed by location, then level.
	/// </summary>
	public static GameLevel GetLevel( int locationNumber, int levelNumber )
	{
		GameLevel result = new GameLevel();	
		result.FromString( 
			levelNumber >= 0 ? 
			_this.allLevels[locationNumber][levelNumber].text : 
			_this.allLevels.introLevel.text );
		return result;
	}

	private float _time = 0;
	public static bool _wasLoser = false;

	float _boxPoints;
	bool _win;

	public void Start( )
	{
		PreStartLevel();
	}

#region HINT

	float _roundTime = 0;
	bool _lifeSpent = false;
	int _hintNumber = 1;

	/// <summary>
	/// Becomes true once per round, when Update first passes the free round time.
	/// </summary>
	public static bool lifeSpent { get { return _this != null ? _this._lifeSpent : false; } }

	/// <summary>
	/// Positive values count the 12-second tomato hints on level 2; ShotTomato sets -1 to stop them
	/// and to block the intro's second hint.
	/// </summary>
	int _tomatoSecondHint = 1;
	public static void ShotTomato() { _this._tomatoSecondHint = -1; }

	public static void IntroTutorial()
	{
		if( _this == null )
			return;
		 // Only on the intro level (-31), and only once unless a tomato was already shot.
		 if( _this._tomatoSecondHint > 0 && levelLocationNumber == -31 )
		{
			InputManager.Interface.SetHint( 15 );
			_this._tomatoSecondHint = -1;
		}
	}

#endregion HINT

	public FogAnim fog;
	public Texture[] shelfTextures;
	public Material shelfMaterial;
	// Update is called once per frame
	public void Update()
	{
		switch( _phase )
		{
			case GAME_PHASE.MENU:
				break;

			case GAME_PHASE.START_LEVEL:
				break;

			case GAME_PHASE.PLAY:
			{
				_roundTime += Time.deltaTime;
				// Charges one life per round, and only for non-negative locations; once lives
				// reach zero a discount is added for this location.
				if( !_lifeSpent && _roundTime >= CONST.FREE_ROUND_TIME )
				{
					_lifeSpent = true;
					if( locationNumber >= 0 )
						Upgrade.SpendLife();
					if( locationNumber >= 0 && Upgrade.GetLifes() <= 0 )
						Discount.Add( false, locationNumber );
					Debug.Log( "SpendLife" );
				}

				// Repeats hint 13 on level 1 while the boss is barely hurt: first after 20 s if
				// its health is at least 95%, then after 40 s if at least 90%, and so on.
				if( _roundTime > 20f*_hintNumber 
					&& levelLocationNumber == 1 && Enemies.bossHealthPercent >= 1f - 0.05f*_hintNumber )
				{
					_hintNumber++;
					InputManager.Interface.SetHint( 13 );
				}

				if( _tomatoSecondHint > 0 
					&& _roundTime > 12f*_tomatoSecondHint && levelLocationNumber == 2 )
				{
					InputManager.Interface.SetHint( 1 );
					_tomatoSecondHint++;
				}

				// UPGRADE_ENTITY.ALL means no temporary upgrade is active. The level's index in
				// TEMP_UPGRADE_LEVEL is the upgrade entity, offered only when its permanent value
				// is below 2.
				if( _roundTime > CONST.TEMP_UPGRADE_TIME 
					&& Upgrade.tempUpgrade == UPGRADE_ENTITY.ALL 
					&& Array.IndexOf( CONST.TEMP_UPGRADE_LEVEL, levelLocationNumber ) >= 0
					&& Upgrade.GetValue( (UPGRADE_ENTITY)Array.IndexOf( CONST.TEMP_UPGRADE_LEVEL, levelLocationNumber ) ) < 2 )
				{
					int upgradeLevel = Upgrade.GetValue( (UPGRADE_ENTITY)Array.IndexOf( CONST.TEMP_UPGRADE_LEVEL, levelLocationNumber ) );
					Upgrade.tempUpgrade = (UPGRADE_ENTITY)Array.IndexOf( CONST.TEMP_UPGRADE_LEVEL, levelLocationNumber );

					InputManager.Interface.AfterUpgrade();
					AfterUpgrade();
					// Maps the upgrade entity to an icon index; e.g. entity 2 shows icon 5.
					int[] plantIndexes = new int[] { 0, 1, 5, 3, 4, 2, 6 };
					int index = plantIndexes[(int)Upgrade.tempUpgrade];
					for( int i=0; i<6; i++ )
					{
						InputManager.Interface.tempUpgradePlantIcon[i].SetIndex( index );
						// Slots 0 and 3 show when the current upgrade level is nonzero, slots 1,
						// 2, 4 and 5 when it is zero.
						InputManager.Interface.tempUpgradePlantIcon[i].transform.parent.gameObject.SetActive( i%3 == 0 ^ upgradeLevel == 0 );
					}
					IF_Menu.Activate( IF_MENU_ID.WEAPON_UPGRADE, true );
					// The menu opens and play pauses in the same frame, so the round timer stops
					// while the offer is shown.
					Pause();
				}
			}
				break;

			case GAME_PHASE.PAUSE:
				break;

			case GAME_PHASE.END_LEVEL:
				_time += Time.deltaTime;
				// Fades to black at 0.25 per second for a won final location or for intro levels.
				if( ( locationNumber >= 3 && _win ) || 
					( locationNumber < 0 || levelLocationNumber == -31 ) )
				{
					InputManager.Interface.fadeMenu.SetColor( Color.black * _time*0.25f );
				}
				if( _time > CONST.END_LEVEL_DELAY )
				{
					if( locationNumber >= 0 && _win && InputManager.showMoPub && !Review_APvDZ.MustShow( levelLocationNumber ) )
					{
						// The stored counter cycles 0, 1, 2, then resets to 0; the ad shows only
						// when the new value is 1, so every third qualifying win.
						int mustShow = PlayerPrefs.GetInt("MoPubMustShow", 0 )+1;
						if( mustShow == 1 )
						{
							MoPubAd.ShowFullScreen( result => {
								Debug.Log( "MoPubAd.ShowFullScreen " + result );
							});
						}
						else if( mustShow > 2 )
							mustShow = 0;
						PlayerPrefs.SetInt("MoPubMustShow",  mustShow );
						PlayerPrefs.Save();
					}

					// Leaving END_LEVEL makes this branch run only once per level end.
					_phase = GAME_PHASE.MENU;
					_wasLoser = false;
					if( locationNumber < 0 )
					{
						PlayerPrefs.SetInt( "was_intro", 1 );
						Application.LoadLevelAsync( "04_intro" );
					}
					else if( locationNumber >= 3 && _win )
					{
						Application.LoadLevelAsync( "05_final" );
					}
					else
					{
						// New achievements are shown before the win or lose menu.
						if( APvDZ_Progress.newAchievements.Count > 0 )
						{
							IF_Menu.DeactivateAll();
							InputManager.Interface.ShowGotAchievement();
						}
						else IF_Menu.Activate( _win ? IF_MENU_ID.END_LEVEL_WIN : IF_MENU_ID.END_LEVEL_LOSE );
					}
				}
				break;
		}
	}

	/// <summary>
	/// Reports true with no instance, and during START_LEVEL and PAUSE; false during PLAY,
	/// END_LEVEL and MENU.
	/// </summary>
	public static bool isPause 
	{ 
		get 
		{
			if( _this == null )
				return true;
			else
			{
				bool result = _this._phase != GAME_PHASE.PLAY;
				if( _this._phase == GAME_PHASE.END_LEVEL || _this._phase == GAME_PHASE.MENU  )
				{
					result = false;
				}
				return result;
			}
		} 
	}

	public static bool isStartingLevel { get { return _this != null ? _this._phase == GAME_PHASE.START_LEVEL : true; } }

	public static bool isLose {  get { return _this == null ? false : ( (_this._phase == GAME_PHASE.END_LEVEL || _this._phase == GAME_PHASE.MENU) && !_this._win ); } }
	public static bool isEnd { get { return _this == null ? false : _this._phase == GAME_PHASE.END_LEVEL || _this._phase == GAME_PHASE.MENU; } }

	/// <summary>
	/// Pause only leaves PLAY and UnPause only leaves PAUSE, so TogglePause does nothing during
	/// START_LEVEL or at the end of a level.
	/// </summary>
	public static void Pause() { if( _this != null && _this._phase == GAME_PHASE.PLAY ) _this._phase = GAME_PHASE.PAUSE; }
	public static void UnPause() { if( _this != null && _this._phase == GAME_PHASE.PAUSE ) _this._phase = GAME_PHASE.PLAY; }
	public static void TogglePause() 
	{ 
		if( _this != null ) 
		{
			if( isPause )
				UnPause();
			else Pause();
		}
	}

	/// <summary>
	/// Needs a live instance, since it dereferences `_this` at once.
	/// </summary>
	public static void PreStartLevel()
	{
		Upgrade.tempUpgrade = UPGRADE_ENTITY.ALL;
		InputManager.Interface.AfterUpgrade();

		APvDZ_Progress.ResetParamAll();
		APvDZ_Progress.SetPlayed( locationNumber, levelNumber );
		_this.curentLevel = GameLogic.GetLevel( locationNumber, levelNumber );
		CarrotBox.Reset();
		IF_Menu.DeactivateAll();
		// The level title is the first line of the localized header plus levelLocationNumber+1,
		// e.g. 65 shows 66; negative locations get no number.
		string result = LocalizedTexts.GetValue(TEXT_ID.WIN_LOSE_HEADER).Split('\n')[0];
		if( locationNumber >= 0 )
			result += (levelLocationNumber+1).ToString();
		
		APvDZ_Progress.CalculateComplexity();
		 
		foreach( IF_Text text in InputManager.Interface.levelNumber )
			text.SetText( result );
		
		// Negative locations use shelf texture 3.
		_this.shelfMaterial.mainTexture = _this.shelfTextures[locationNumber >= 0 ? locationNumber : 3];

		_this.plants.StartLevel( _this.curentLevel.plants );
		_this.curentLevel.bonusChanses.Normalize();
		PathClass.Generate();
		// UnPause runs before the phase is set to START_LEVEL below, so the level still waits for
		// StartLevel.
		UnPause();
		Enemies.StartLevel();
		Bonuses.StartLevel();
		Fertilizer.Init();
		InputManager.Interface.SetBoss( bossType );

		_this._levelPoints = 18000;
		_this._levelCoins = 0;
		_this._coinsCoins = 0;
		_this._showAdditionalLife = false;
		_this._phase = GAME_PHASE.START_LEVEL;
		_this._time = 0;
		_this._boxPoints = 0;
		_this._roundTime = 0;
		_this._lifeSpent = false;
		_this.fog.Show( _this.curentLevel.fog );

		_this._hintNumber = 1;
		_this._tomatoSecondHint = 1;
		ApplicationStatistics.StartLevel();
	}

	/// <summary>
	/// Moves from START_LEVEL to PLAY and resets the first-enemy hint state shared by ViewEnemy,
	/// ViewEnemyMagic and KamikazeHint.
	/// </summary>
	public static void StartLevel() 
	{
		_this._phase = GAME_PHASE.PLAY;
		IF_Menu.Activate( IF_MENU_ID.IN_GAME );

		_this.wasShowFirstEnemy = false;
		_this.wasShowFirstEnemyNumber = 0;
		foreach( SpecialButton sb in InputManager.Interface.specButton )
			sb.StartLevel();
	}

	public static BonusChanses bonusChanses 
	{ get { return _this != null ? _this.curentLevel.bonusChanses : null; } }

	public static DescentParameter descentParameter
	{ get { return _this != null ? _this.curentLevel.descentParameter : null; } }

	public static KamikazeParameter kamikazeParameter
	{ get { return _this != null ? _this.curentLevel.kamikazeParameter : null; } }

	public static GoodPilotParameter goodPilotParameter
	{ get { return _this != null ? _this.curentLevel.goodPilotParameter : null; } }

	public static int carrotKillCount { get { return _this != null ? _this.curentLevel.carrotKillCount : 0; } }

	public static EnemyAppearance[] enemyAppearances 
	{ get { return _this != null ? _this.curentLevel.enemyAppearances : null; } }

	/// <summary>
	/// Returns null on levels without a boss.
	/// </summary>
	public static EnemyAppearance[] enemyLoopAppearances 
	{ get { return _this != null && bossType != BOSS_TYPE.NONE ? _this.curentLevel.enemyLoopAppearances : null; } }
	public static BOSS_TYPE bossType 
	{ get { return _this != null ? _this.curentLevel.bossType : BOSS_TYPE.NONE; } }

	public static ShelfPosition[] shelfPositions 
	{ get { return _this != null ? _this.curentLevel.shelfPositions : null; } }

	public static ShelfStuff[] shelfStuffs 
	{ get { return _this != null ? _this.curentLevel.shelfStuffs : null; } }

	public static FrogParameter frogParameter
	{ get { return _this != null ? _this.curentLevel.frogParameter : null; } }

	
	public static float currentBoxPoints { get { return _this != null ? _this._boxPoints : 0; } }
	public static float boxPoints 
	{ get { return _this != null ? _this.curentLevel.boxPoints : 0; } }
	/// <summary>
	/// A level value of zero or less falls back to 0.1.
	/// </summary>
	public static float dysonSpeed
	{ get { return _this != null && _this.curentLevel.bossSpeed > 0 ? _this.curentLevel.bossSpeed : 0.1f; } }
	public static float GetBossHealth(BOSS_TYPE bossType)
	{
		return _this != null && _this.curentLevel.bossHealth > 0 ? _this.curentLevel.bossHealth : 
			CONST.BOSS_HEALTH(bossType);
	}

	/// <summary>
	/// Progress is clamped at zero; reaching the level's box target ends the round as a win and
	/// fills the progress bar.
	/// </summary>
	public static void AddBoxPoints( float value )
	{
		if( _this != null )
		{
			_this._boxPoints += value;
			if( _this._boxPoints <= 0 )
				_this._boxPoints = 0;
			else if( _this._boxPoints >= boxPoints )
			{
				GameOver( true );
				InputManager.Interface.SetProgress( 1f );
			}
		}
	}

	public static void AfterUpgrade()
	{
		if( _this == null )
		{
			return;
		}
		_this.plants.AfterUpgrade();
	}
		
	int _levelPoints, _levelCoins, _coinsCoins;

	/// <summary>
	/// The running score starts at 18000 in PreStartLevel and never drops below zero.
	/// </summary>
	public static void AddPoints( int value, string reason = "UNKNOWN" )
	{
		if( _this == null || value == 0 )
			return;

		_this._levelPoints += value;

		if( _this._levelPoints < 0 )
			_this._levelPoints = 0;
	}

	bool _showAdditionalLife = false;
	/// <summary>
	/// Each restored health unit is worth FIRST_AID_POINTS. A finished gourmet wave is restarted
	/// and the boss win condition is checked again.
	/// </summary>
	public static void ContinueAfterGameOver()
	{
		AddPoints( (CONST.ADDITIONAL_LIFE_ALL ? Fertilizer.RestoreAllHealth() : Fertilizer.RestoreHealth())*CONST.FIRST_AID_POINTS, "RESTORE HEALTH" );

		_this._showAdditionalLife = false;
		if( Enemies.gourmetEnd )
			Enemies.StartWave();
		Enemies.CheckBossWin();
	}

	/// <summary>
	/// The flag keeps OnApplicationPause from opening the pause menu until ContinueAfterGameOver
	/// clears it.
	/// </summary>
	public static void ForceLose()
	{
		_this._showAdditionalLife = true;
		GameOver( false );
	}

	#region BONUS

	public static void TakeBonus( BONUS_TYPE type )
	{
		if( _this == null )
			return;

		switch( type )
		{
			case BONUS_TYPE.RELOAD:
				Bonuses.Reload();
				break;

			case BONUS_TYPE.HEALTH:
				Fertilizer.RestoreHealth();
				break;

			case BONUS_TYPE.FROZE:
				BaseEnemy.FreezeAll();
				break;

			case BONUS_TYPE.SLOW:
				BaseEnemy.SlowdownAll();
				break;

			case BONUS_TYPE.POISON:
				BaseEnemy.PoisonAll();
				break;

		// Coin bonuses add 10 or 20 to the coin total rather than to the score.
		case BONUS_TYPE.COIN_SILVER:
			_this._coinsCoins += 10;
			break;

		case BONUS_TYPE.COIN_GOLD:
			_this._coinsCoins += 20;
			break;

			case BONUS_TYPE.EARTHQUAKE:
				Bonuses.canShake = true;
				InputManager.Interface.earthQuake.SetDisable( false );
				break;
		}
	}
	#endregion BONUS

	#region SPECIAL

	public static void TakeGadget( int index )
	{
		_this.plants.TakeGadget( index );
	}

	public static void Quake()
	{
		if( _this == null )
		{
			return;
		}
		_this.plants.Quake();
	}

	public static void Annihilation()
	{
		if( _this == null )
		{
			return;
		}
		_this.plants.Annihilation();
	}

	public static void Earthquake()
	{
		if( _this == null )
		{
			return;
		}
		_this.plants.Earthquake();
	}

	#endregion SPECIAL

	#region EFFECT

	public void OnApplicationPause( bool pause )
	{
		if( _phase == GAME_PHASE.PLAY )
		{
			if( !_showAdditionalLife )
			{
				IF_Interface.Click( IF_ACTION.PAUSE, 0 );
				IF_Menu.Activate( IF_MENU_ID.PAUSE );
			}
		}
	}

	#endregion

	bool wasShowFirstEnemy = false;
	int wasShowFirstEnemyNumber = 0;
	/// <summary>
	/// On levels 16, 12 and 23 this grants an extra charge of special button 0, 1 or 2 and pauses,
	/// but only while the level's stored points are zero or less. Level 16 acts on the first call,
	/// 12 on the 32nd and 23 on the 22nd. Always returns false.
	/// </summary>
	public static bool ViewEnemyMagic()
	{
		if( !_this.wasShowFirstEnemy )
		{
			_this.wasShowFirstEnemyNumber++;
			switch( levelLocationNumber )
			{
				case 16:
					if( APvDZ_Progress.GetLevelPoints() <= 0 )
					{
						InputManager.Interface.specButton[0].AddExtra();
						Pause();
					}
					_this.wasShowFirstEnemy = true;
					break;
				case 12:
					if( _this.wasShowFirstEnemyNumber >= 32 )
					{
						if( APvDZ_Progress.GetLevelPoints() <= 0 )
						{
							InputManager.Interface.specButton[1].AddExtra();
							Pause();
						}
						_this.wasShowFirstEnemy = true;
					}
					break;
				case 23:
					if( _this.wasShowFirstEnemyNumber >= 22 )
					{
						if( APvDZ_Progress.GetLevelPoints() <= 0 )
						{
							InputManager.Interface.specButton[2].AddExtra();
							Pause();
						}
						_this.wasShowFirstEnemy = true;
					}
					break;
			}
		}
		return false;
	}

	/// <summary>
	/// Level 11 shows hint 5 on every call until a destroy call closes it; level 13 closes on the
	/// first call. Returns what SetHint returns.
	/// </summary>
	public static bool KamikazeHint( bool destroy = false )
	{
		if( !_this.wasShowFirstEnemy )
		{
			switch( levelLocationNumber )
			{
				case 11:
					if( destroy )
					{
						_this.wasShowFirstEnemy = true;
						return false;
					}
					return InputManager.Interface.SetHint( 5 );

				case 13:
					_this.wasShowFirstEnemy = true;
					if( destroy )
						return false;
					return InputManager.Interface.SetHint( 5 );
			}
		}
		return false;
	}

	/// <summary>
	/// Levels 16, 12 and 23 return early, so only ViewEnemyMagic advances the shared counter there.
	/// </summary>
	public static bool ViewEnemy( Type enemyType )
	{
		if( !_this.wasShowFirstEnemy )
		{
			switch( levelLocationNumber )
			{
				case 16:
				case 12:
				case 23:
					return false;
			}
			
			_this.wasShowFirstEnemyNumber++;
			int hint = -1;
			switch( levelLocationNumber )
			{
				case -31:
					hint = 14;
					break;

				case 0:
					hint = 0;
					break;
					
				case 1:
					hint = 13;
					break;

				case 2:
					hint = 1;
					break;

				case 3:
					if( enemyType == typeof(Carrot) )
						hint = 12;
					break;

				case 6:
					// Hint 11 shows only for the first enemy on level 6.
					if( _this.wasShowFirstEnemyNumber == 1 )
						hint = 11;
					break;

				case 7:
					hint = 2;
					break;

				case 19:
					if( enemyType == typeof(RedBaron) )
						hint = 3;
					break;

				case 18:
					if( enemyType == typeof(Parachute) )
						hint = 4;
					break;
					
				case 68:
					if( enemyType == typeof(SturdyFellow) )
						hint = 6;
					break;
					
				case 65:
					if( enemyType == typeof(Frog) )
						hint = 7;
					break;
					
				case 63:
					if( enemyType == typeof(Bonus) )
						hint = 10;
					break;
					
				case 41:
					if( enemyType == typeof(Pyrotechnist) )
						hint = 8;
					break;
					
				case -4:
					if( enemyType == typeof(AeroEnemy) )
						hint = 9;
					break;

				default:
					break;
			}

			if( hint >= 0 )
			{
				// Hint 11 leaves the flag open, but later calls raise the counter past 1, so no
				// other hint follows on that level.
				if( hint != 11 )
					_this.wasShowFirstEnemy = true;
				return InputManager.Interface.SetHint( hint );
			}
		}
		return false;
	}

	/// <summary>
	/// Types are compared exactly, so a subclass matches none of the branches; GorillaEnemy and
	/// unlisted types score nothing, and carrots cost 100.
	/// </summary>
	public static void DeathEnemy( Type enemyType, float pointsMul ){

		if( _this == null )
		{
			return;
		}
		
		if( enemyType == typeof(Infantry) )
		{
			AddPoints( 80, "KILL INFANTRY" );
		}
		else if( enemyType == typeof(HeavyInfantry) )
		{
			AddPoints( 80, "KILL HEAVY INFANTRY" );
		}
		else if( enemyType == typeof(Kamikaze) )
		{
			AddPoints( 167, "KILL KAMIKAZE" );
		}
		else if( enemyType == typeof(Gravedigger) )
		{
			AddPoints( 160, "KILL GRAVEDIGGER" );
		}
		else if( enemyType == typeof(SeniorGravedigger) )
		{
			AddPoints( 210, "KILL SENIOR_GRAVEDIGGER" );
		}
		else if( enemyType == typeof(PlateEnemy) )
		{
			AddPoints( 50, "KILL PLATE" );
		}
		else if( enemyType == typeof(Pyrotechnist) )
		{
			AddPoints( 268, "KILL PYROTECHNIST" );
		}
		else if( enemyType == typeof(PyrotechnistRocket) )
		{
			AddPoints( 50, "KILL ROCKET" );
		}
		else if( enemyType == typeof(Jackson) )
		{
			AddPoints( 387, "KILL JACKSON" );
		}
		else if( enemyType == typeof(Pilot) )
		{
			AddPoints( 117, "KILL PILOT" );
		}
		else if( enemyType == typeof(RedBaron) )
		{
			AddPoints( 170, "KILL RED BARON" );
		}
		else if( enemyType == typeof(Elusive) )
		{
			AddPoints( 217, "KILL ELUSIVE" );
		}
		else if( enemyType == typeof(Intelligent) )
		{
			AddPoints( 178, "KILL INTELLIGENT" );
		}
		else if( enemyType == typeof(SturdyFellow) )
		{
			AddPoints( 268, "KILL STURDLY FELLOW" );
		}
		else if( enemyType == typeof(GorillaEnemy) )
		{
		}
		else if( enemyType == typeof(Captain) )
		{
			AddPoints( 4000, "KILL CAPTAIN" );
		}
		else if( enemyType == typeof(Dracula) )
		{
			AddPoints( 5000, "KILL DRACULA" );
		}
		else if( enemyType == typeof(Zombopoleon) )
		{
			AddPoints( 6000, "KILL ZOMBOPOLEON" );
		}
		else if( enemyType == typeof(Dyson) )
		{
			AddPoints( 5500, "KILL DYSON" );
		}
		else if( enemyType == typeof(KingBoss) )
		{
			AddPoints( 7000, "KILL KING" );
		}
		else if( enemyType == typeof(BossPlant) )
		{
			AddPoints( 500, "KILL PLANT BOX" );
		}
		else if( enemyType == typeof(Carrot) )
		{
			AddPoints( -100, "KILL CARROT" );
		}
		else if( enemyType == typeof(CarrotBox) )
		{
			AddPoints( -100, "KILL CARROT" );
		}
		Debug.Log( "DeathEnemy " + enemyType );
	}

	public static bool CanAnnihilation()
	{
		if( _this == null )
		{
			return false;
		}
		return _this.plants.CanAnnihilation();
	}
}
