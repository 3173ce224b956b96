/*
 * Handles flying bonus carriers that the player taps to set off. Every instance joins the static
 * list `all` in Awake and leaves it in OnDestroy. Press accepts a tap only when the base input
 * check passes, the game is not paused and the tap lands inside the tap circle; the tap then calls
 * Activate(true). Subclasses override Activate(bool) to act. Once the game has ended, Update calls
 * Activate(false) each frame, so subclasses clean up without granting rewards.
 */
using UnityEngine;
using System.Collections.Generic;

public class AeroBase : InputElementBase
{
	public AeroBase()
	{
	}

	/// <summary>
	/// Registry of live carriers. OnDestroy reads its count to decide whether any bonus source is
	/// left.
	/// </summary>
	public static List<AeroBase> all = new List<AeroBase>();

	public static void Add(AeroBase aeroBase)
	{
		all.Add(aeroBase);
	}

	public static void Remove(AeroBase aeroBase)
	{
		all.Remove(aeroBase);
	}

	// InputElementBase
	public override PRIORITY priority { get { return PRIORITY.BONUS; } }

	public override InputElementBase Press(Vector2 position)
	{
		// A null from the base Press means the base rejected the input, so this element does not
		// claim the tap.
		if (base.Press(position) == null || GameLogic.isPause)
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
		// Compares squared distances, so no square root is needed. The radius is
		// AERO_BONUS_TAP_RADIUS cells scaled by CELL_RADIUS, and a tap exactly on the edge still
		// counts.
		return (new Vector2(position.x - transform.position.x, position.y - transform.position.y)).sqrMagnitude <= CONST.AERO_BONUS_TAP_RADIUS * CONST.CELL_RADIUS * CONST.AERO_BONUS_TAP_RADIUS * CONST.CELL_RADIUS;
	}

	protected void Activate()
	{
		Activate(true);
	}

	// may be override
	protected virtual void Activate(bool notGameOver)
	{
	}

	public override void Awake()
	{
		base.Awake();
		Add(this);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		Remove(this);

		// Ends the game with a win only when four things hold at once: bonus chances exist, this
		// was the last carrier, the number of bonuses reached the total chances, and no Bonus
		// remains on the field.
		if (GameLogic.bonusChanses.totalCount > 0 && all.Count <= 0 && Bonuses.count >= GameLogic.bonusChanses.totalCount && Bonus.all.Count == 0)
		{
			GameLogic.GameOver(true);
		}
	}

	// flying bonuses timeout
	public void Update()
	{
		if (GameLogic.isEnd)
		{
			Activate(false);
		}
	}
}
