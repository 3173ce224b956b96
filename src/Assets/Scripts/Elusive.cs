using UnityEngine;

public class Elusive : BirdEnemy
{
	public override void Init()
	{
		base.Init();
		
		_healthMax = _health = 6;
		
		_speed = 1.2f * (1f + (Random.value - 0.5f) * 2f * 0.2f) * CONST.FLY_SPEED_MUL[APvDZ_Progress.complexity + 2];
		
		animLength[0] = animLength[1] = 0.5f * CONST.CELL_SIZE.x / _speed;
		
		anim[animName[0]].speed = anim[animName[0]].length / animLength[0];
		anim[animName[1]].speed = anim[animName[1]].length / animLength[1];
	}
}
