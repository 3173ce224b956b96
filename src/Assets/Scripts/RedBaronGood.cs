/*
 * A friendly pilot with 8 health. Its speed is 1.2 ±20%, with no difficulty scaling.
 */
using UnityEngine;

public class RedBaronGood : GoodPilotBase
{
	public override void Init()
	{
		base.Init();
		_healthMax = _health = 8;
		
		_speed = 1.2f * (1f + (Random.value - 0.5f) * 2f * 0.2f);
	}
}
