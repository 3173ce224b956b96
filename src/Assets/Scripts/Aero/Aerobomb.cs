/*
 * Explodes a flying bomb: it spawns a blast effect and shakes the camera, and while the game is
 * still running it also shows a comic text and deals area damage 3 cells wide. It then destroys
 * the parent object, which removes the carrier.
 */
using UnityEngine;

public class Aerobomb : AeroBase
{
	protected override void Activate(bool notGameOver)
	{
		var boom = (GameObject) Instantiate(Prefabs.fertelizerEffect[4]);
		boom.transform.parent = transform.parent.parent;
		boom.transform.position = transform.position - Vector3.forward * 0.1f;

		if (notGameOver)
		{
			ComicsText.Appearance(transform.position, COMICS_TEXT.KABOOM);
			// Deals 12.1 damage within 3 cell radii.
			Boom.MakeDamage(transform.position, 3f * CONST.CELL_RADIUS, 12.1f, true);
		}

		CameraDebug.Shake();

		// Destroys the parent, which also takes this component and its registry entry with it.
		GameObject.Destroy(transform.parent.gameObject);
	}
}
