/*
 * A friendly pilot with 5 health. Its speed is 1.4 ±20%, not scaled by difficulty.
 */
using UnityEngine;

public class PilotGood : GoodPilotBase
{
	public override void Init()
	{
		base.Init();
		_healthMax = _health = 5;
		
		_speed = 1.4f * (1f + (Random.value - 0.5f) * 2f * 0.2f);
	}
}
