/*
 * Makes a pilot clickable: a press inside its box while the game runs calls StartAttack and
 * removes this component, so each pilot attacks once.
 */
using UnityEngine;

public class GoodPilotClick : InputElementBase
{
	public GoodPilotBase owner;

	public override InputElementBase.PRIORITY priority
	{
		get
		{
			return InputElementBase.PRIORITY.BONUS;
		}
	}

	public override InputElementBase Press(Vector2 position)
	{
		if (base.Press(position) == null || GameLogic.isPause || GameLogic.isEnd)
		{
			return null;
		}

		if (HitTest(position))
		{
			Activate();
			return this;
		}
		
		return null;
	}

	protected bool HitTest(Vector2 position)
	{
		return owner.GetCollider().IsIn(position);
	}
	
	protected virtual void Activate()
	{
		owner.StartAttack();
		UnityEngine.Object.Destroy(this);
	}
}
