/*
 * A straight-shooting plant. Its head turns toward _aimPosition across the aim phases, and
 * MakeShot fires the base ammo along the line from the mouth to that point at a fixed speed of 15.
 * While the plant is in AIM_LOOP, ShowAim draws that line as white dots spaced 0.45 apart.
 */
using UnityEngine;

public class SunflowerAG : BasePlant {

	public SunflowerAG():base () {}

	public override void Init(){
		param = new PlantParameter((byte)3,4,5,0.0f,0.10f);
		base.Init();
	}
//========================================		
	protected override void RotateHead (){
		Vector3 tempRotation = head_.localRotation.eulerAngles;

		Vector3 vec = _aimPosition - (Vector2)mouth.transform.position;
		// Mirrored through FACING_RIGHT_ANGLE_PART and applied around y. AIM_START eases the turn
		// in from 0 to alpha as _time / phase length goes from 0 to 1, and ATTACK_END eases it
		// back out; the > 0 checks prevent a division by zero.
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
	public override BaseAmmo MakeShot (){
		BaseAmmo ammo = base.MakeShot ();
		// Normalising the direction makes the shot speed 15 whatever the distance to the target.
		ammo.Throw(15f * (_aimPosition - (Vector2)mouth.transform.position).normalized);
		return ammo;
	}
//========================================		
	public override void ShowAim () {

		if (_phase != PLANT_PHASE.AIM_LOOP) {
			return;
		}

		Prefabs.mat.SetPass(0);
		Vector3 _velocity = _aimPosition - (Vector2)mouth.transform.position;
		_velocity.Normalize();	
		float dist = 0;
		const float _dx = 0.45f;
		float _r = (0.08f * CONST.CHARACTER_SIZE_MULTIPLIER) ;
		GL.Begin(GL.QUADS);
		GL.Color(Color.white);
		// Steps 0.45 along the line until a dot passes PathClass's x bound for 12 or its y bounds
		// for 8 and -1; the dot that crosses a bound is not drawn.
		for (;;) {
			dist += _dx;
			Vector3 end2 = PathClass.CalculatePositionLine(mouth.transform.position , _velocity, dist);
			if (end2.x > PathClass.XToCellCenterX(12f) || end2.y < PathClass.YToCellCenterY(8f) || end2.y > PathClass.YToCellCenterY(-1f)) {
				break;
			}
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
