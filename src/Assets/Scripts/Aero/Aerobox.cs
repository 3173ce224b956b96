/*
 * Opens a flying box. While the game is running it spawns the assigned Bonus just behind the box,
 * then it plays a pickup effect and destroys the parent carrier. Effects are parented two levels
 * up, so they survive that destroy.
 */
using UnityEngine;

public class Aerobox : AeroBase
{
	public Bonus bonusPrefab;

	protected override void Activate(bool notGameOver)
	{
		if (notGameOver)
		{
			Bonus instance = (Bonus) Instantiate(bonusPrefab);
			// Places the bonus 0.2 units deeper on z than the box.
			instance.transform.position = transform.position + 0.2f * Vector3.forward;
			instance.transform.parent = transform.parent.parent;
		}

		var pe = (GameObject) Instantiate(Prefabs.fertelizerEffect[3]);
		pe.transform.parent = transform.parent.parent;
		pe.transform.position = transform.position;

		// Destroying the parent fires AeroBase.OnDestroy, which may end the game.
		GameObject.Destroy(transform.parent.gameObject);
	}
}
