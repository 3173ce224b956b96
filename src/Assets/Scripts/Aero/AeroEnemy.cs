/*
 * Drives a parachuted box that falls down the board and swings as it goes. Appearance picks a
 * random column, a depth, a speed, a texture cell and the stats for `_id`. PhaseUpdate moves the
 * box each frame, reports it once when it enters view, and charges an escape penalty when it
 * passes the bottom. StartDeath awards or deducts points by comparing `_id` with the static
 * BaseAmmo.ammo, which the most recent projectile impact sets. So the box only pays out when it is
 * shot with the matching ammo.
 */
using UnityEngine;

public class AeroEnemy : BaseEnemy
{
	private Vector3 _startPosition;

	public int _id;
	public Transform box;
	
	private float _points;
	private float _penalty;
	
	/// <summary>
	/// Makes sure GameLogic.ViewEnemy fires only once per box.
	/// </summary>
	private bool  wasView;

	// =============================================================================================
	// PARACHUTE MAN
	// =============================================================================================

	private float _speed = 0.5f;

	protected override void PhaseUpdate()
	{
		base.PhaseUpdate();

		_time += Time.deltaTime;
		// Falls at a constant rate of `_speed` cell heights per second below the start point.
		transform.position = _startPosition - Vector3.up * _time * _speed * CONST.CELL_SIZE.y;
		// Swings between -30 and +30 degrees, with a period of 2π seconds.
		transform.rotation = Quaternion.Euler(0.0f, 0.0f, Mathf.Sin(_time) * 30.0f);

		// Passing row 9 costs twice the box value, and the box is removed without dying.
		if (transform.position.y < PathClass.YToCellCenterY(9f))
		{
			GameLogic.AddPoints(-2 * CONST.PARASHUTE_BOX_POINTS[_id], "PARASHUTE BOX ESCAPE");
			GameObject.Destroy(gameObject);
		}
		
		if(!wasView)
		{
			if(transform.position.y < PathClass.YToCellCenterY(0f))
			{
				wasView = true;
				GameLogic.ViewEnemy(this.GetType());
			}
		}
	}

	// =============================================================================================
	// IMPLEMENTATION
	// =============================================================================================

	public override void Appearance()
	{
		// The column is 4 plus (int)(Random.value*6), and the depth is between 7.6 and 7.8 units
		// toward the camera.
		transform.position = _startPosition = PathClass.XYToCellCenter((int)(Random.value * 6) + 4, -2f) - (7.6f + 0.2f * Random.value) * Vector3.forward;
		// Multiplies the speed by a random factor from 0.9 to 1.1 and by the difficulty
		// multiplier. The table index is complexity shifted by 2.
		_speed *= (Random.value * 0.2f + 0.9f) * CONST.FLY_SPEED_MUL[APvDZ_Progress.complexity + 2];
		transform.localScale = Vector3.one * CONST.CHARACTER_SIZE_MULTIPLIER * SIZE;
		// Picks a cell in a 4-wide atlas. For example, _id 5 gives offset (0.25, 0), and _id 0
		// gives (0, 0.25).
		box.renderer.material.mainTextureOffset = new Vector2(0.25f * (_id % 4), (1 - _id / 4) * 0.25f);
		
		_health = CONST.PARASHUTE_ENEMY_HEALTH[_id];
		_points = CONST.PARASHUTE_ENEMY_POINTS[_id];
		_penalty = CONST.PARASHUTE_ENEMY_PENALTY[_id];
	}

	public override TorreNor.Box _GetCollider()
	{
		// A square of side CELL_RADIUS centred on the box, not on the parachute root.
		return new TorreNor.Box(new Vector2(box.position.x - 0.5f * CONST.CELL_RADIUS, box.position.y - 0.5f * CONST.CELL_RADIUS),
		                     new Vector2(box.position.x + 0.5f * CONST.CELL_RADIUS, box.position.y + 0.5f * CONST.CELL_RADIUS));
	}

	protected override void StartDeath(bool burn)
	{
		GameObject pe = (GameObject) Instantiate(Prefabs.fertelizerEffect[3]);
		pe.transform.parent = transform.parent;
		pe.transform.position = box.position;

		// Matching ammo adds `_points` and any other ammo subtracts `_penalty`. The last ammo to
		// hit anything decides which.
		GameLogic.AddBoxPoints(BaseAmmo.ammo == _id ? _points : -_penalty );
		
		if(BaseAmmo.ammo == _id)
		{
			GameLogic.AddPoints(CONST.PARASHUTE_BOX_POINTS[_id], "PARASHUTE BOX KILL");
		}else{
			GameLogic.AddPoints(-2 * CONST.PARASHUTE_BOX_POINTS[_id], "PARASHUTE BOX KILL WRONG");
		}

		// Passes false whatever `burn` was.
		base.StartDeath(false);
		GameObject.Destroy(gameObject);
	}
}
