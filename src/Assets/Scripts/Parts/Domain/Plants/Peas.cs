/*
 * Plant that fires a fan of five projectiles toward the aim point and draws a dotted straight
 * guide while aiming. Init sets the parameters before base setup. RotateHead turns the head by an
 * offset that depends on the phase. MakeShot reuses a pool of five projectiles and updates a
 * static hit counter tied to an achievement. ShowAim draws the guide with immediate-mode GL.
 */
using UnityEngine;

public class Peas : BasePlant {

	/// <summary>
	/// Filled on the first shot and reactivated on later ones, so every shot uses the same five
	/// projectiles.
	/// </summary>
	private PeasAmmo[] ammos;

	public Peas():base () {}

	/// <summary>
	/// Shared by every Peas instance; checked and then cleared at each shot.
	/// </summary>
	public static int hitCount = 0;
//========================================		
	public override void Init(){
		param = new PlantParameter(3,4,3,3.5f,0.13f);
		base.Init();
	}
//========================================		
	protected override void RotateHead (){
		Vector3 tempRotation = head_.localRotation.eulerAngles;

		Vector3 vec = _aimPosition - (Vector2)mouth.transform.position;
		float alpha = -Mathf.Atan2(vec.y,vec.x) * Mathf.Rad2Deg * FACING_RIGHT_ANGLE_PART;
		// The yaw offset eases in over AIM_START as _time/length goes from 0 to 1. It is held from
		// AIM_LOOP through ATTACK_AFTER and eases back out over ATTACK_END; the length checks
		// avoid dividing by zero.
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
		audio.Play ();
        if (ammos == null) {
			ammos = new PeasAmmo[5];
		}
		for (int i=0;i<5;i++) {
			if (ammos[i]==null) {
				// The first use of a slot creates the projectile through the base plant; later
				// shots only reposition and reactivate it.
				ammos[i] = (PeasAmmo)base.MakeShot ();
			} else {
				ammos[i].transform.position	= mouth.position;
				ammos[i].gameObject.SetActive(true);
				ammos[i].wave = _wave;
				ammos[i].plant = this;
				
			}

				// get the projectile velocity
			Vector3 tfire = 15f * (_aimPosition - (Vector2)mouth.transform.position).normalized;
			ammos[i].PeasAmmoInit();
			// Index i becomes (i-2), so with a dispersion of 10 the shots leave at -20, -10, 0, 10
			// and 20 degrees around the aim, each at speed 15 scaled by a random 0.9 to 1.1.
			ammos[i].Throw((Vector2)Matrix4x4.TRS(Vector3.zero, Quaternion.AngleAxis((i-2)*param.ammoDispersion,Vector3.forward), Vector3.one).MultiplyVector(tfire*(Random.value*0.2f+0.9f)));
		}
		// Fewer than five hits recorded since the previous shot resets the achievement progress,
		// and the counter then restarts.
		if (hitCount < 5) {
			APvDZ_Progress.ResetParam(ACHIEVEMENT.PEAS_AMMO);
		}
		Peas.hitCount = 0;

		// Callers get null; the projectiles are held in ammos.
		return null;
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
		for (;;) {
			dist += _dx;
			Vector3 end2 = PathClass.CalculatePositionLine(mouth.transform.position , _velocity, dist);
			// Dots step 0.45 units along the aim line until they leave the field bounds given in
			// cell coordinates.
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
