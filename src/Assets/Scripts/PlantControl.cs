/*
 * Places the level's plants and sacks and turns a drag on a plant into aim and a shot. StartLevel
 * rebuilds both from prefabs and starts a one-second timer that Update turns into
 * GameLogic.StartLevel. Press keeps the first plant hit in _selected for Move, Stay and Release,
 * which re-aim it and fire on release unless paused. Other methods reach every plant or all
 * enemies.
 */
using UnityEngine;

// The plants of the level on their beds: places them, aims and fires them where the player drags
public class PlantControl : InputElementBase
{
	// cells of the end nodes (Shelf.Add): plant 0 on top, plants 1 and 2 on the two sacks
	static readonly Vector2[] _cells = new Vector2[] { new Vector2( 1, 2 ), new Vector2( 2, 4 ), new Vector2( 2, 6 ) };
	const float START_TIME = 1f;

	public RockAmmo rock;

	BasePlant[] _plants = new BasePlant[3];
	/// <summary>
	/// Sack i sits on _cells[i + 1], which caps CONST.FERTILIZER_COUNT at 2 for the three entries
	/// of _cells.
	/// </summary>
	Fertilizer[] _fertilizers = new Fertilizer[CONST.FERTILIZER_COUNT];
	BasePlant _selected;
	float _startTime;

	public void StartLevel( PLANT_TYPE[] types )
	{
		for( int i = 0; i < _fertilizers.Length; i++ )
		{
			if( _fertilizers[i] != null )
			{
				Fertilizer.Remove( _fertilizers[i] );
				Destroy( _fertilizers[i].gameObject );
			}
			_fertilizers[i] = (Fertilizer)Instantiate( Prefabs.fertilizerPrefab );
			_fertilizers[i].transform.parent = transform;
			_fertilizers[i].transform.position = PathClass.XYToCellBottom( _cells[i + 1].x, _cells[i + 1].y );
		}

		for( int i = 0; i < _plants.Length; i++ )
		{
			if( _plants[i] != null )
				Destroy( _plants[i].gameObject );
			_plants[i] = null;
			// types needs an entry for each of the three slots; NONE leaves the slot null, and
			// each loop over _plants skips nulls.
			if( types[i] == PLANT_TYPE.NONE )
				continue;
			_plants[i] = (BasePlant)Instantiate( Prefabs.plantPrefabs[(int)types[i]] );
			_plants[i].transform.parent = transform;
			_plants[i].transform.position = PathClass.XYToCellBottom( _cells[i].x, _cells[i].y );
		}
		_selected = null;
		_startTime = START_TIME;
	}

	public void Update()
	{
		if( _startTime > 0 )
		{
			_startTime -= Time.deltaTime;
			// isStartingLevel is checked so that a round already started, as by
			// PreStartLevel(false), is not started twice.
			if( _startTime <= 0 && GameLogic.isStartingLevel )
				GameLogic.StartLevel();
		}
	}

	public override InputElementBase Press( Vector2 position )
	{
		// Cleared first, so a missed or paused press leaves nothing for Move, Stay or Release.
		_selected = null;
		if( !CanProcess() || GameLogic.isPause )
			return null;
		foreach( BasePlant plant in _plants )
		{
			if( plant != null && plant.HitTest( position ) )
			{
				_selected = plant;
				_selected.Aim( position );
				return this;
			}
		}
		return null;
	}

	public override bool Move( Vector2 position )
	{
		if( _selected != null )
			_selected.Aim( position );
		return base.Move( position );
	}

	public override bool Stay( Vector2 position )
	{
		if( _selected != null )
			_selected.Aim( position );
		return base.Stay( position );
	}

	public override void Release( Vector2 position, Vector2 speed )
	{
		if( _selected != null && !GameLogic.isPause )
		{
			_selected.Aim( position );
			_selected.Shot();
		}
		base.Release( position, speed );
	}

	public override void Reset()
	{
		_selected = null;
		base.Reset();
	}

	public void TakeGadget( int index )
	{
		if( _plants[index] != null )
			_plants[index].TakeGadget();
	}

	public void AfterUpgrade()
	{
		foreach( BasePlant plant in _plants )
			if( plant != null )
				plant.AfterUpgrade();
	}

	public void Victory()
	{
		foreach( BasePlant plant in _plants )
			if( plant != null )
				plant.Victory();
	}

	// the boss stamps: the plants fire where they aim
	public void Quake()
	{
		CameraDebug.Shake();
		foreach( BasePlant plant in _plants )
			if( plant != null )
				plant.Shot( true );
	}

	// the earthquake bonus: a rock falls on every enemy
	public void Earthquake()
	{
		Bonuses.canShake = false;
		InputManager.Interface.earthQuake.SetDisable( true );
		APvDZ_Progress.IncParam( ACHIEVEMENT.EARTHQUAKE );
		CameraDebug.Shake();
		// ToArray walks a copy of BaseEnemy.all; each rock starts at the enemy's x on cell row -1
		// and is thrown with (0, -8).
		foreach( BaseEnemy enemy in BaseEnemy.all.ToArray() )
		{
			RockAmmo ammo = (RockAmmo)Instantiate( rock );
			ammo.transform.parent = transform;
			ammo.transform.position = new Vector3( enemy.transform.position.x, PathClass.YToCellCenterY( -1f ), 0 );
			ammo.Throw( new Vector2( 0, -8f ) );
		}
	}

	// the airstrike: every enemy but the boss dies
	public void Annihilation()
	{
		int count = 0;
		CameraDebug.Shake();
		foreach( BaseEnemy enemy in BaseEnemy.all.ToArray() )
		{
			// The boss and dead enemies are skipped, so count holds only new kills: 3 of them give
			// 3 * CONST.ANNIHILATION_POINTS.
			if( enemy is DefaultBoss || enemy.health <= 0 )
				continue;
			enemy.ApplyDamage( Enemies.DEATH_DAMAGE, true );
			count++;
		}
		GameLogic.AddPoints( count * CONST.ANNIHILATION_POINTS, "ANNIHILATION" );
	}

	/// <summary>
	/// Uses Annihilation's skip test, so it is true exactly when an airstrike would hit at least
	/// one enemy.
	/// </summary>
	public bool CanAnnihilation()
	{
		foreach( BaseEnemy enemy in BaseEnemy.all )
			if( !( enemy is DefaultBoss ) && enemy.health > 0 )
				return true;
		return false;
	}
}
