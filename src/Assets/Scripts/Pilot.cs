/*
 * A flying pilot enemy with 5 health. Its speed is 0.7, varied by ±20% and scaled by difficulty.
 */
using UnityEngine;

public class Pilot : PilotBase
{
	public override void Init()
	{
		base.Init();
		_healthMax = _health = 5;
		
		_speed = 0.7f * (1f + (Random.value - 0.5f) * 2f * 0.2f) * CONST.FLY_SPEED_MUL[APvDZ_Progress.complexity + 2];
	}
	
	protected override TorreNor.IntersectResult IsCollisionCircleEnemy(TorreNor.Circle collider)
	{
		// This always reports no intersection, so circle checks never hit this pilot.
		TorreNor.IntersectResult result = TorreNor.IntersectResult.noExist;
		
		return result;
	}
}
