/*
 * Spawns the comic word prefab at a point, turned angle degrees about z, and sets its word; each
 * copy destroys itself lifeTime seconds after Start.
 */
using UnityEngine;

// A comics word (KABOOM, POW...) shown for a while where something happened
public class ComicsText : MonoBehaviour
{
	public float lifeTime = 1f;
	public COMICS_TEXT text = COMICS_TEXT.UNKNOWN;

	public static void Appearance( Vector3 position, COMICS_TEXT text )
	{
		Appearance( position, text, 0f );
	}

	public static void Appearance( Vector3 position, COMICS_TEXT text, float angle )
	{
		ComicsText comicsText = (ComicsText)Instantiate( Prefabs.comicsTextPrefab );
		comicsText.transform.position = position;
		comicsText.transform.rotation = Quaternion.Euler( 0, 0, angle );
		comicsText.text = text;
	}

	public void Start()
	{
		Destroy( gameObject, lifeTime );
	}
}
