/*
 * Accepts taps on a pyrotechnist's wick. A tap within 0.4 cell radii of the wick, while the wick
 * is enabled and the game is not paused, awards 50 points and starts the pyrotechnist's special
 * death.
 */
using UnityEngine;

public class PyrotechnistWick : InputElementBase
{
	public Pyrotechnist pyrotechnist;

	public override PRIORITY priority {
		get {
			return PRIORITY.EMENY;
		}
	}

	private bool HitTest(Vector2 position) {
		if(GameLogic.isPause)
			return false;
		Vector2 dpos = new Vector2(transform.position.x,transform.position.y) - position;
		return dpos.sqrMagnitude <= (CONST.CELL_RADIUS*0.4f)*(CONST.CELL_RADIUS*0.4f);
	}

	public override InputElementBase Press (Vector2 position)
	{
		if(HitTest(position) && pyrotechnist.WickEnabled()) {
			GameLogic.AddPoints(50,"PYROTECHNIST CLICK");
			pyrotechnist.StartSpecialDeath();
			return this;
		}
		return null;
	}
}
