/*
 * Spawns a collectable bonus that picks a weighted random type, falls on a parabola until it lands
 * on a shelf, fades out over seven seconds and pays out when tapped. Each instance joins the
 * static list on Awake and leaves it on OnDestroy. When the last one goes, the level is won once
 * the drop limit is reached and no aerial enemies remain.
 */
using UnityEngine;
using System.Collections.Generic;

public class Bonus : InputElementBase
{
	protected const float SIZE = 0.5f;
	private BONUS_TYPE _type;
	
	public static List<Bonus> all = new List<Bonus>();

	/// <summary>
	/// Texture offsets into the bonus atlas, indexed by the BONUS_TYPE value, so their order must
	/// follow that enum.
	/// </summary>
	private static Vector2[] _offset = {
			new Vector2(0.5f,0.75f),
			new Vector2(0.25f,0.5f),
			new Vector2(0.75f,0.75f),
			new Vector2(0.25f,0.25f),
			new Vector2(0.5f,0.5f),
			new Vector2(0.75f,0.5f),
			new Vector2(0f,0.5f),
			new Vector2(0f,0.25f),
		};

	public static void Add(Bonus bonus) {
		all.Add(bonus);
	}
	public static void Remove(Bonus bonus) {
		all.Remove(bonus);
	}
	
	public override void Awake() {
		base.Awake();
		Add(this);
	}
	public override void OnDestroy() {
		base.OnDestroy();
		Remove(this);
		// Bonuses.count counts parachute drops rather than bonuses, so the win waits until every
		// drop has been made and collected or has expired.
		if(GameLogic.bonusChanses != null &&
			GameLogic.bonusChanses.totalCount>0 && 
			all.Count <=0 &&
			Bonuses.count >= GameLogic.bonusChanses.totalCount &&
			AeroBase.all.Count == 0) {
			GameLogic.GameOver(true);
		}
	}


	private float _time;
	private Vector3 _startPosition;
	private bool _fall = true;
	public float startSpeed;
	public Transform effect;
	
	// Use this for initialization
	public void Start () {
		// Drawing the type also advances the coin counters that GetChanses uses to cap coin drops.
		_type = Bonuses.GetBonusType();

		if(_type == BONUS_TYPE.EARTHQUAKE)
			GameLogic.ViewEnemy(GetType());

		renderer.material.mainTextureOffset = _offset[(int)_type];
		_startPosition = transform.position;
		_startPosition.z = -7.7f;

		transform.localScale = Vector3.one*CONST.CHARACTER_SIZE_MULTIPLIER*0.5f;
	}

	/// <summary>
	/// Interpolates linearly between adjacent flash keyframes and returns 0 past the last time. For
	/// example, with neighbouring times 0.2 and 0.4 and position 0.3, r is 0.5 and the result is
	/// the mean of their two values.
	/// </summary>
	private static float GetFlashValue(float position) {
		float result = 0f;
		for (byte i = 1; i < CONST.BONUS_FLASH_TIMES.Length; i++) {
			if(position <= CONST.BONUS_FLASH_TIMES[i]) {
				float r = (position - CONST.BONUS_FLASH_TIMES[i-1])/(CONST.BONUS_FLASH_TIMES[i] - CONST.BONUS_FLASH_TIMES[i-1]);
				result = (1f-r)*CONST.BONUS_FLASH_VALUES[i-1]+(r)*CONST.BONUS_FLASH_VALUES[i];
				break;
			}
		}
		return result;
	}

	public void Update() {
		if(GameLogic.isEnd) {
			((Transform)GameObject.Instantiate(effect)).position = transform.position - Vector3.forward*0.5f;
			GameObject.Destroy(gameObject);
			return;
		}

		if(GameLogic.isPause)
			return;
		
		_time += Time.deltaTime;

		if(_fall) {
			Vector3 old = transform.position;
			// This works out to start + startSpeed·up·t + 0.25·G·cellHeight·t², so an upward
			// startSpeed makes the bonus rise before gravity pulls it back down.
			transform.position = _startPosition + (startSpeed*Vector3.up+0.25f*_time*CONST.GRAVITY*CONST.CELL_SIZE.y)*_time;
			Vector3 next = transform.position;

			TorreNor.Circle circle = new TorreNor.Circle(new Vector2(transform.position.x,transform.position.y),CONST.CHARACTER_SIZE_MULTIPLIER*0.5f*0.5f);
			
			// Shelves are tested only while descending, so a bonus on its way up passes through
			// them.
			if(next.y <= old.y)
				foreach(Shelf shelf in Shelf.all) {
					TorreNor.IntersectResult collision = shelf.IsCollision(circle);
					if(collision.isExist) {
						// Rests the bonus one radius above the contact point and puts it back on
						// the -7.7 depth plane.
						transform.position = (Vector3)collision.position + Vector3.up * CONST.CHARACTER_SIZE_MULTIPLIER*0.5f*0.5f - 7.7f *Vector3.forward;
						_fall = false;
						break;
					}
				}
		}

		// Normalises lifetime to seven seconds, and that value drives both expiry and the fade
		// curve.
		float flashTime = _time/7f;
		
		// Destroy is deferred to the end of the frame, so the alpha update below still runs this
		// frame.
		if(flashTime > 1f || transform.position.y < PathClass.YToCellCenterY(9)) {
			GameObject.Destroy(gameObject);
		}
		
		Color c = renderer.material.color;
		c.a = GetFlashValue(flashTime);
		renderer.material.color = c;
	}

	private bool HitTest(Vector2 position) {
		Vector2 dpos = new Vector2(transform.position.x,transform.position.y) - position;
		return dpos.magnitude <= (CONST.CHARACTER_SIZE_MULTIPLIER*0.5f*0.5f);
	}

	public override PRIORITY priority {
		get {
			return PRIORITY.BONUS;
		}
	}
	
	public override InputElementBase Press (Vector2 position)
	{
		if(base.Press(position) == null || GameLogic.isPause) {
			return null;
		}

		if(HitTest(position)) {
			COMICS_TEXT text = COMICS_TEXT.UNKNOWN;
			switch(_type) {
			case BONUS_TYPE.HEALTH:
				text = COMICS_TEXT.SEEDS;
				break;
			case BONUS_TYPE.FROZE:
				text = COMICS_TEXT.FREEZE;
				break;
			case BONUS_TYPE.SLOW:
				text = COMICS_TEXT.STUN;
				break;
			case BONUS_TYPE.COIN_SILVER:
				text = COMICS_TEXT.COINS_SILVER;
				break;
			case BONUS_TYPE.COIN_GOLD:
				text = COMICS_TEXT.COINS_GOLD;
				break;
			case BONUS_TYPE.POISON:
				text = COMICS_TEXT.POISON;
				break;
			case BONUS_TYPE.EARTHQUAKE:
				text = COMICS_TEXT.ROCKS;
				break;
			}
			if(text != COMICS_TEXT.UNKNOWN)
				ComicsText.Appearance(transform.position,text);
			// The achievement counts only catches made while the bonus is still falling, not after
			// it has landed.
			if(_fall)
				APvDZ_Progress.IncParam(ACHIEVEMENT.BONUS);
			GameLogic.TakeBonus(_type);
			((Transform)GameObject.Instantiate(effect)).position = transform.position - Vector3.forward*0.5f;
			GameObject.Destroy(gameObject);
			return this;
		}
		return null;
	}
}
