/*
 * Each time the object is enabled, the close button is hidden and disabled for a countdown while
 * the timer shows the remaining whole count; at zero the text is cleared and the button appears.
 */
using UnityEngine;

public class IF_ButtonClose : IF_Image1x1 {
	public IF_Text timer;
	public IF_ButtonColor1x1 button;
	private float _time;
	
	public void OnEnable() {
		_time = 3f;
		button.SetDisable(true);
		button.gameObject.SetActive(false);
	}
	
	public void Update() {
		if (_time > 0f) {
			// The count drops by 0.66 per second, so the starting 3 lasts about 4.5 seconds.
			_time -= Time.deltaTime * 0.66f;
			timer.SetText(Mathf.Ceil(_time).ToString("0"));
			if (_time <= 0f) {
				timer.SetText(string.Empty);
				button.SetDisable(false);
				button.gameObject.SetActive(true);
			}
		}
	}
}
