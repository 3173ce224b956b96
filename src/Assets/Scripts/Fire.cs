using UnityEngine;

// The fire left by a pepper: burns the enemies where it falls, then goes out
public class Fire : MonoBehaviour
{
	public float damage = 2.01f;
	public float radius = 1.2f;
	public float lifeTime = 1f;

	public void Start()
	{
		Boom.MakeDamage( transform.position, radius * CONST.CELL_RADIUS, damage, true );
		Destroy( gameObject, lifeTime );
	}
}
