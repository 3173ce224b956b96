/*
 * An input element with enemy priority that passes presses to its bird. It claims the press only
 * when the game is not paused and the bird accepts the click; otherwise it returns null.
 */
using UnityEngine;

public class SturdlyFellowClick : InputElementBase
{	
	public BirdEnemy bird;
	
	public override PRIORITY priority
	{
		get
		{
			return PRIORITY.EMENY;
		}
	}
	
	public override InputElementBase Press(Vector2 position)
	{
		if (!GameLogic.isPause && bird.Click(position)) return this;
		return null;
	}
}
