/*
 * Each unpaused frame, moves a vine piece away from its first position: straight up with growing
 * speed if big, otherwise diagonally while spinning. Destroys it after 1.2 seconds.
 */
using UnityEngine;

public class Liana : MonoBehaviour
{
	public bool isBig;

	private Vector3 _startPosition = Vector3.zero;
	private float _time;

	public void LateUpdate()
	{
		if (GameLogic.isPause)
		{
			return;
		}
		if (_startPosition == Vector3.zero)
		{
			_startPosition = transform.position;
		}
		_time += Time.deltaTime;
		if (isBig)
		{
			transform.position = _startPosition + CONST.CELL_RADIUS * new Vector3(0, 5 * _time) * _time;
		}
		else
		{
			transform.eulerAngles -= Vector3.forward * (Time.deltaTime * 60);
			transform.position = _startPosition + CONST.CELL_RADIUS * new Vector3(-5, 5) * _time;
		}
		if (_time > 1.2f)
		{
			Destroy(gameObject);
		}
	}
}
