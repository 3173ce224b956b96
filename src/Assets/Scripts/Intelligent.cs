using UnityEngine;

public class Intelligent : BirdEnemy
{
	public override void Init()
	{
		base.Init();
		
		_healthMax = _health = 3;
		
		_speed = 1.4f * (1f + (Random.value - 0.5f) * 2f * 0.2f) * CONST.FLY_SPEED_MUL[APvDZ_Progress.complexity + 2];
		
		animLength[0] = animLength[1] = CONST.CELL_SIZE.x / _speed;
		
		anim[animName[0]].speed = anim[animName[0]].length / animLength[0];
		anim[animName[1]].speed = anim[animName[1]].length / animLength[1];
	}
}
