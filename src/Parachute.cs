/*
 * Moves a dropped parachute straight down from above the field, along a random column and at a
 * slightly randomised speed, swinging it from side to side. It reports itself as seen once it
 * passes row 0 and destroys itself below row 9.
 */
using UnityEngine;

public class Parachute : MonoBehaviour
{
	protected const float SIZE = 0.91f;
	private float _time;
	private Vector3 _startPosition;
	private float _speed = 1.8f;
	private bool wasView = false;

	// Use this for initialization
	public void Start () {
		// Starts two rows above row 0 in a column index counted from 4, with a small random depth
		// so that overlapping parachutes don't z-fight.
		_startPosition = PathClass.XYToCellCenter((int)(Random.value*6) + 4, -2f) - (7.6f + 0.2f*Random.value)*Vector3.forward;
		_speed *= Random.value*0.2f+0.9f;
		transform.localScale = Vector3.one*CONST.CHARACTER_SIZE_MULTIPLIER*SIZE;
	}
	
	// Update is called once per frame
	public void Update () {
		if(GameLogic.isPause)
			return;

		_time += Time.deltaTime;
		transform.position = _startPosition - Vector3.up*(_time*_speed)*CONST.CELL_SIZE.y;
		// Swings up to ±30 degrees with a period of about 6.28 seconds.
		transform.rotation = Quaternion.Euler(0f,0f,Mathf.Sin(_time)*30f);

		if(transform.position.y < PathClass.YToCellCenterY(9)) {
			GameObject.Destroy(gameObject);
		}

		if(!wasView) {
			if(transform.position.y < PathClass.YToCellCenterY(0)) {
				wasView = true;
				GameLogic.ViewEnemy(GetType());
			}
		}
	}
}
