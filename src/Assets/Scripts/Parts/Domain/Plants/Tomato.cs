/*
 * A lobbing plant. GetVelocity picks a launch velocity whose parabola passes through _aimPosition,
 * MakeShot throws the base ammo with it, and the head turns as the sunflower's does. While the
 * plant is in AIM_LOOP, ShowAim walks that same parabola and draws one dot every ten steps.
 * Pumpkin inherits all of this: Init gives it 1 instead of 2 for the third parameter, and only a
 * plain Tomato reports its shots to GameLogic.
 */
using UnityEngine;

public class Tomato : BasePlant {

	public Tomato():base () {}

	public override void Init(){
		// The exact type check separates Pumpkin from Tomato here, because a subclass runs this
		// same Init.
		param = new PlantParameter((byte)0,10,(byte)(GetType() == typeof(Pumpkin) ? 1 : 2),0.0f,0.30f);
		base.Init();
	}
//========================================		
	protected override void RotateHead (){
		Vector3 tempRotation = head_.localRotation.eulerAngles;

		Vector3 vec = _aimPosition - (Vector2)mouth.transform.position;
		float alpha = -Mathf.Atan2(vec.y,vec.x) * Mathf.Rad2Deg * FACING_RIGHT_ANGLE_PART;
		if (_phase==PLANT_PHASE.AIM_START && param.phaseLength[(int)PLANT_PHASE.AIM_START]>0) {
			float koeff = _time/param.phaseLength[(int)PLANT_PHASE.AIM_START];
			tempRotation.y += koeff * alpha;
		}
		else if (_phase >= PLANT_PHASE.AIM_LOOP && _phase <= PLANT_PHASE.ATTACK_AFTER) {
			tempRotation.y += alpha;
		}
		else if (_phase==PLANT_PHASE.ATTACK_END && param.phaseLength[(int)PLANT_PHASE.ATTACK_END]>0) {
			float koeff = _time/param.phaseLength[(int)PLANT_PHASE.ATTACK_END];	
			tempRotation.y += (1-koeff) * alpha;
		}
		head_.localRotation = Quaternion.Euler(tempRotation);
	}
//========================================		
	private Vector3 GetVelocity() {
		Vector3 temp = _aimPosition - (Vector2)mouth.transform.position;
		// Since vy / vx = 1/√3 + dy/dx, the arc is at y = dy when x = dx. For example, dy = 0
		// gives a 30° launch that lands exactly dx away. This needs temp.x > 0; otherwise the
		// square roots and the division give NaN or infinity.
		Vector3 _velocity = new Vector3(Mathf.Sqrt(Mathf.Sqrt(3)/2 * -CONST.GRAVITY.y*temp.x),
		                                Mathf.Sqrt(-CONST.GRAVITY.y*(1/(2*Mathf.Sqrt(3)))) * (Mathf.Sqrt (temp.x) + Mathf.Sqrt (3)*temp.y / Mathf.Sqrt (temp.x)),
		                                0);
		return _velocity;
	}
//========================================		
	public override BaseAmmo MakeShot (){
		// Exact type check, so Pumpkin shots are not counted.
		if (GetType() == typeof(Tomato)) GameLogic.ShotTomato();
		BaseAmmo ammo = base.MakeShot ();
		ammo.Throw(GetVelocity());
		return ammo;
	}
//========================================
	public override void ShowAim () {
		
		if (_phase != PLANT_PHASE.AIM_LOOP) {
			return;
		}
		
		Prefabs.mat.SetPass(0);
		Vector3 _velocity = GetVelocity();
		float time = 0;
		float _r = (0.08f * CONST.CHARACTER_SIZE_MULTIPLIER);

		// Starting at 10 makes the first step draw a dot. After that, one dot every ten steps of
		// about 0.045 spaces them roughly 0.45 apart, like the sunflower's.
		int count = 10;
		GL.Begin(GL.QUADS);
		GL.Color(Color.white);
		for (;;) {
			// Dividing by the current speed makes each step cover about 0.045 of arc length.
			time +=  0.045f / Mathf.Sqrt(_velocity.x*_velocity.x + 
			                              (_velocity.y + CONST.GRAVITY.y * time) * (_velocity.y + CONST.GRAVITY.y * time));
			
			Vector3 end2 = PathClass.CalculatePositionParabola(mouth.transform.position, _velocity, time);
			// There is no top bound, because the arc comes back down and leaves through the right
			// or bottom bound.
			if (end2.x > PathClass.XToCellCenterX(12f) || end2.y < PathClass.YToCellCenterY(8f)) {
				break;
			}
			count++;
			if (count < 10) {
				continue;
			}
			count = 0;
			GL.TexCoord(new Vector3(0f,0f,0));
			GL.Vertex3(end2.x - _r,end2.y - _r,0);
			GL.TexCoord(new Vector3(0f,1f,0));
			GL.Vertex3(end2.x - _r,end2.y + _r,0);
			GL.TexCoord(new Vector3(1f,1f,0));
			GL.Vertex3(end2.x + _r,end2.y + _r,0);
			GL.TexCoord(new Vector3(1f,0f,0));
			GL.Vertex3(end2.x + _r,end2.y - _r,0);
		}
		GL.End();
	}
}
