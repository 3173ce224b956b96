/*
 * Controls a kamikaze's wick as a countdown through phases. A random wait comes first, then the
 * wick fades in between 0 and -0.75. It stays fully lit until -1.75 and fades out until -2.5,
 * after which it restarts. The wick can be tapped only while fully lit, which kills the kamikaze
 * for 50 points.
 */
using UnityEngine;

public class KamikazeWick : InputElementBase
{
	public Kamikaze kamikaze;
	public Transform center;
	public Shader shader;
	public Renderer mr;
	private float _time;
	private bool _neverStopFire = false;
	private float _timeScale = 1f;
	
	public override PRIORITY priority {
		get {
			return PRIORITY.EMENY;
		}
	}

	private bool HitTest(Vector2 position) {
		if(GameLogic.isPause)
			return false;
		Vector2 dpos = new Vector2(center.position.x,center.position.y)  - position;
		return dpos.sqrMagnitude <= (CONST.CELL_RADIUS*0.4f)*(CONST.CELL_RADIUS*0.4f);
	}

	public override InputElementBase Press (Vector2 position)
	{
		// The condition _time < -0.75 limits taps to the fully lit and fading-out phases.
		if(HitTest(position) && _time < -0.75f && kamikaze.WickEnabled()) {
			GameLogic.AddPoints(50,"KAMIKAZE CLICK");
			Boom.Show(transform.position,2f*CONST.CELL_RADIUS,4.1f,true,0,true);
			GameObject.Destroy(kamikaze.gameObject);
			GameLogic.DeathEnemy(typeof(Kamikaze),1f);
			GameLogic.KamikazeHint(true);
			return this;
		}
		return null;
	}

	// Use this for initialization
	void Start () {
		float wickTimeMin = GameLogic.kamikazeParameter.wickTimeMin > 0f ? GameLogic.kamikazeParameter.wickTimeMin : 5f;
		float wickTimeMax = GameLogic.kamikazeParameter.wickTimeMax > 0f ? GameLogic.kamikazeParameter.wickTimeMax : 20f;
		// Defaults of 5 and 20 seconds apply when the level parameters are zero or negative.
		_time = Random.value*(wickTimeMax - wickTimeMin) + wickTimeMin;

		mr.material.shader = shader;
		mr.enabled = false;
	}


	private void FireWick() {
		mr.material.shader = shader;
		mr.enabled = true;
		kamikaze.FireWick();
		GameLogic.KamikazeHint(false);
	}

	public void Disable(float time) {
		if(_time < 0f) {
			if(_time > -0.75f) {
				// Mirrors the fade-in position onto the fade-out at the same alpha. For example,
				// -0.5 becomes -2.0, and both give alpha 0.667.
				_time = -2.5f - _time;
			} else {
				_time = -1.75f;
			}
			// Sets the speed so the remaining 0.75 of fade takes about time seconds. Before the
			// wick is lit, the countdown is frozen instead.
			_timeScale = 0.75f/time;
		} else {
			_timeScale = 0f;
		}
	}

	public void MustFire() {
		if(_time > 0f)
			_time = 1.5f;
		_neverStopFire = true;
	}

	
	// Update is called once per frame
	public void LateUpdate () {
		if(GameLogic.isPause)
			return;
		if (!kamikaze.WickEnabled())
			return;

		float prevTime = _time;
		_time -= Time.deltaTime*_timeScale;

		// The sign change as _time crosses zero lights the wick exactly once per cycle.
		if(prevTime*_time <= 0f) {
			FireWick();
		}

		
		if(_time < 0f) {
			float scaleWick = 1f;
			Color c = Color.white;
			if(kamikaze.health>0f) {
				c = mr.material.color;
			}
			if(_time > -0.75f) {
				scaleWick -= 0.5f*_time/0.75f*0.4f/0.4f;
				c.a = -_time/0.75f;
			} else if(_time < -1.75f && !_neverStopFire) {
				scaleWick += 0.5f*(2.5f+_time)/0.75f*0.4f/0.4f;
				c.a = (2.5f+_time)/0.75f;
			} else {
				scaleWick += 0.5f;
				c.a = 1f;

				if(_neverStopFire) {
					// This is true only on the frame the wick first enters the fully lit phase.
					if(prevTime > -0.75f) {
						((InterfaceAPvDZ)InputManager.Interface).SetHint(5);
					}
					// A forced fire holds the wick lit down to -3.25, then hands over to the
					// normal fade-out.
					if(_time <= -3.25f) {
						_neverStopFire = false;
						_time = -1.75f;
					}
				}
			}

			gameObject.transform.localScale *= scaleWick;
			if(kamikaze.health>0f) {
				mr.material.color = c;
			}
		}

		if(_time <= -2.5f && !_neverStopFire) {
			Start();
		}
	}
}
