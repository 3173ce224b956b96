/*
 * Ends a round on the static GameLogic state held in _this. GameOver first turns a first loss on a
 * location numbered 0 or more into a paused extra-life offer. Otherwise it sets END_LEVEL, pays
 * coins, updates counters and stored points, and sets up the win/lose animations. WinAchievements
 * runs only on a win.
 */
using UnityEngine;

public partial class GameLogic
{
	// intro = false: the round starts at once (restart from the pause menu), without the plants' start time
	public static void PreStartLevel( bool intro )
	{
		PreStartLevel();
		// With intro true, StartLevel waits for PlantControl.Update, which calls it after its
		// one-second START_TIME while isStartingLevel holds.
		if( !intro )
			StartLevel();
	}

	public static void GameOver( bool win )
	{
		if( _this == null || isEnd )
			return;

		if( !win && !_this._showAdditionalLife && locationNumber >= 0 )
		{
			// _showAdditionalLife stays set here, so the next loss skips the offer and ends the
			// round.
			_this._showAdditionalLife = true;
			Pause();
			IF_Menu.Activate( IF_MENU_ID.ADDITIONAL_LIFE, true );
			return;
		}

		_this._win = win;
		_this._phase = GAME_PHASE.END_LEVEL;
		_this._time = 0;

		int points = win ? _this._levelPoints : 0;
		// Level coins need a win: 2350 points give 23 by integer division. With 5 picked-up
		// _coinsCoins and doubleCoins on, (23 + 5) * 2 = 56 are paid. A loss pays only the
		// picked-up coins.
		_this._levelCoins = win ? points / 100 : 0;
		int coins = ( _this._levelCoins + _this._coinsCoins ) * ( Upgrade.doubleCoins ? 2 : 1 );
		Upgrade.AddCoins( coins );

		bool isHightScore = false;
		if( win )
		{
			_this.plants.Victory();
			foreach( SpecialButton sb in InputManager.Interface.specButton )
				sb.WinLevel();
			InterfaceLogicInGame.winCount++;
			if( locationNumber >= 0 )
			{
				// Compared before SetLevelPoints stores the new value, so a tie with the stored
				// score is no high score.
				isHightScore = points > APvDZ_Progress.GetLevelPoints( locationNumber, levelNumber );
				APvDZ_Progress.SetLevelPoints( locationNumber, levelNumber, points );
				Discount.Add( true, locationNumber );
			}
			WinAchievements();
		}
		else
		{
			InterfaceLogicInGame.loseCount++;
			FindObjectOfType<InterfaceLogicInGame>().PlayMusic( IN_GAME_TRACK.LOSE );
		}

		if( locationNumber >= 0 )
			foreach( WinLoseAnimation animation in InputManager.Interface.GetComponentsInChildren<WinLoseAnimation>( true ) )
				animation.Setup( points, coins, isHightScore );
		Debug.Log( "GameOver " + win + " points " + points + " coins " + coins );
	}

	static void WinAchievements()
	{
		// a caged plant is saved by the win; a boss counts only where it is killed, not where it gets away
		switch( CONST.MUST_BOSS_RETIRE( bossType, locationNumber, levelNumber ) ? BOSS_TYPE.NONE : bossType )
		{
			case BOSS_TYPE.TOMATO: APvDZ_Progress.IncParam( ACHIEVEMENT.TOMATO ); break;
			case BOSS_TYPE.PUMPKIN: APvDZ_Progress.IncParam( ACHIEVEMENT.PUMPKIN ); break;
			case BOSS_TYPE.CUCUMBER: APvDZ_Progress.IncParam( ACHIEVEMENT.CUCUMBER ); break;
			case BOSS_TYPE.CORN: APvDZ_Progress.IncParam( ACHIEVEMENT.CORN ); break;
			case BOSS_TYPE.DEFAULT: APvDZ_Progress.IncParam( ACHIEVEMENT.CAPTAIN ); break;
			case BOSS_TYPE.ZOMBOPOLEON: APvDZ_Progress.IncParam( ACHIEVEMENT.ZOMBOPOLEON ); break;
			case BOSS_TYPE.DYSON: APvDZ_Progress.IncParam( ACHIEVEMENT.DYSON ); break;
			case BOSS_TYPE.KING: APvDZ_Progress.IncParam( ACHIEVEMENT.KING ); break;
			case BOSS_TYPE.DRACULA: APvDZ_Progress.IncParam( ACHIEVEMENT.DRACULA ); break;
		}

		// LAST_HERO needs exactly one sack still with health.
		int wholeSacks = 0;
		foreach( Fertilizer fertilizer in Fertilizer.all )
			if( fertilizer.GetHealth() > 0 )
				wholeSacks++;
		if( wholeSacks == 1 )
			APvDZ_Progress.IncParam( ACHIEVEMENT.LAST_HERO );
		if( PlateEnemy.GetCount() >= 4 )
			APvDZ_Progress.IncParam( ACHIEVEMENT.CEMETERY );
		if( !APvDZ_Progress.wasFertilizerDamage )
			APvDZ_Progress.IncParam( ACHIEVEMENT.INVINCIBLE );
	}
}
