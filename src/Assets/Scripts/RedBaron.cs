/*
 * A flying pilot enemy with 8 health. Its speed is 0.7 ±20%, scaled by difficulty.
 */
using UnityEngine;

public class RedBaron : PilotBase
{
	public override void Init()
	{
		base.Init();
		_healthMax = _health = 8;
		
		_speed = 0.7f * (1f + (Random.value - 0.5f) * 2f * 0.2f) * CONST.FLY_SPEED_MUL[APvDZ_Progress.complexity + 2];
	}
}
