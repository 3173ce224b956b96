using UnityEngine;

// An explosion: damages the enemies in its radius, its effect prefab (Prefabs.boom) lives for a while
public class Boom : MonoBehaviour
{
	public float lifeTime = 1f;

	// byPlayer: the player's explosion, 5 kills at once count for GODLIKE; returns the count of killed enemies
	public static int Show( Vector3 position, float radius, float damage, bool byPlayer, int boomId, bool burn )
	{
		// A negative boomId skips the effect prefab, but the damage below is still applied.
		if( boomId >= 0 )
		{
			Boom boom = (Boom)Instantiate( Prefabs.boom[boomId] );
			boom.transform.position = position;
		}

		int count = MakeDamage( position, radius, damage, burn );
		if( byPlayer && count >= 5 )
		{
			APvDZ_Progress.IncParam( ACHIEVEMENT.GODLIKE );
			ComicsText.Appearance( position, COMICS_TEXT.GODLIKE );
		}
		return count;
	}

	public static int MakeDamage( Vector3 position, float radius, float damage, bool burn )
	{
		int count = 0;
		TorreNor.Circle circle = new TorreNor.Circle( position, radius );
		// Iterates over a copy, so the loop is not broken if ApplyDamage changes BaseEnemy.all.
		foreach( BaseEnemy enemy in BaseEnemy.all.ToArray() )
		{
			// Skips enemies that are already dead and any enemy standing exactly on the blast
			// centre. Only enemies this blast brings to zero health are counted.
			if( enemy.health > 0 && enemy.transform.position != position && enemy.IsCollision( circle ).isExist )
			{
				enemy.ApplyDamage( damage, burn );
				if( enemy.health <= 0 )
					count++;
			}
		}
		return count;
	}

	public void Start()
	{
		Destroy( gameObject, lifeTime );
	}
}
