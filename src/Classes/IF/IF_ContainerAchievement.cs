/*
 * A scrolling list of achievement rows. Init clones the first row for each entry of
 * CONST.ACHIEVEMENT_ORDER except a few skipped ids. Update applies inertia, clamps offsetList,
 * stacks the rows and positions the scroll handle in pos. Press, Move and Release tell a tap from
 * a drag: a tap opens one row and closes the previously open one, a drag scrolls, and the scroller
 * maps directly to the offset.
 */
using UnityEngine;

public class IF_ContainerAchievement:IF_Container {
	
	public IF_ButtonAchievement[]	list;
	public Transform			pos;
	public float				offsetList;
	
	private IF_ElementSized		_scroller;
	private bool				_isScrolling;
	private float				_speed;
	
	private bool				_wasMove;
	private IF_ButtonAchievement	_old;
	private Vector2			_oldPosition = Vector2.zero;
	
	public int				clck = -1;
	
	#region IF_Container implementation
	public override void Init (Vector2 center, Vector2 size, int depth) {
		IF_ButtonAchievement prefab = list[0];
		System.Collections.Generic.List<IF_ButtonAchievement> achlist = new System.Collections.Generic.List<IF_ButtonAchievement>();
		list = new IF_ButtonAchievement[32];
		// The prefab itself becomes the first row, with index 0.
		achlist.Add (prefab);	prefab.index = 0;
		for (int i=1; i<32; ++i) {
			if (CONST.ACHIEVEMENT_ORDER[i] == 9 || CONST.ACHIEVEMENT_ORDER[i] == 6
				|| CONST.ACHIEVEMENT_ORDER[i] == 7 || CONST.ACHIEVEMENT_ORDER[i] == 20) continue;
			IF_ButtonAchievement c = (IF_ButtonAchievement)Instantiate (prefab);
			c.transform.parent = transform;
			c.index = CONST.ACHIEVEMENT_ORDER[i];
			achlist.Add (c);
		}
		list = achlist.ToArray ();
		base.Init (center, size, depth);
		_scroller = pos.GetComponent<IF_ElementSized> ();
	}
	public void Update () {
		// Speed decays by 5% each frame, so the decay depends on frame rate.
		_speed *= 0.95f;
		offsetList += _speed * Time.deltaTime;
		
		// The most negative offset allowed is the content height minus a visible height of 3.34.
		// With 20 closed rows, -(16.72 + 0.84 - 3.34) gives -14.22. The handle then moves from 0
		// down to 2.22.
		float sy = -(0.88f * (list.Length-1) + (_old != null ? 1.4f : 0.84f) - 3.34f);
		offsetList = Mathf.Clamp (offsetList, sy, 0);
		pos.localPosition = -2.22f * offsetList / sy * Vector3.up;
		
		float py = offsetList;
		for (int i=0; i<list.Length; ++i) {
			list[i].transform.localPosition = -Vector3.up * py;
			// Each row takes 0.88, plus 0.56 while expanded.
			py += 0.88f + list[i].isSmall * 0.56f;
		}
	}
	public override InputElementBase Press (Vector2 position) {
		_isScrolling = false;
		if (HitTest (position)) {
			foreach (Transform c in transform) {
				InputElementBase element = c.GetComponent<InputElementBase> ();
				if (element != null) {
					element = ((IF_ButtonAchievement)element).PressIn (position);
					if (element != null) {
						return element;
					}
				}
			}
			// A press on the list background is remembered so Release can treat it as a tap unless
			// Move starts a drag.
			_oldPosition = position;
			_wasMove = false;
			_speed = 0;
			return this;
		} else if (_scroller.HitTest (position)) {
			_isScrolling = true;
			_speed = 0;
			return this;
		} else {
			return null;
		}
	}
	
	public override bool Move (Vector2 position) {
		if (CanProcess ()) {
			if (_isScrolling) {
				// Inverts the handle mapping in Update, converting the pointer's height relative
				// to the scroller centre into offsetList.
				float y = -_scroller.GetCenter ().y - position.y;
				float sy = -(0.88f * (list.Length-1)
					+ (_old != null ? 1.4f : 0.84f)
					- 3.34f);
				offsetList = sy / 2.22f * y;
				return true;
			} else {
				// A drag only begins after a 0.05 vertical move, so small jitter still counts as a
				// tap.
				if (_wasMove || Mathf.Abs (_oldPosition.y - position.y) > 0.05f) {
					offsetList += _oldPosition.y - position.y;
					_oldPosition = position;
					_wasMove = true;
				}
				return true;
			} 
		}
		return false;
	}
	
	public IF_ButtonAchievement currentOpen {
		get {
			return _old;
		}
	}
	
	public override void Release (Vector2 position, Vector2 speed) {
		if (_isScrolling) {
			//nothing
		} else {
			if (!_wasMove) {
				// The tapped row is found again at the press position. Any other open row is
				// collapsed.
				IF_ButtonAchievement pressed = (IF_ButtonAchievement)base.Press (_oldPosition);
				if (pressed != null) {
					pressed.Release (_oldPosition, Vector2.zero);
					if (_old != null && _old != pressed && _old.isSmall > 0.5f) _old.Click ();
					if (pressed.isSmall > 0.5f) {
						_old = pressed;
						// Lays out immediately so the new row's position is current, then shifts
						// the list until the row's top is at or below 0 and its bottom is within
						// the 3.34 view.
						Update ();
						if (_old.transform.position.y > 0)
							offsetList += _old.transform.position.y;
						else if (_old.transform.position.y - _old.size.y + 3.34f < 0)
							offsetList += _old.transform.position.y - _old.size.y + 3.34f;
					} else {
						_old = null;
					}
				}
			} else {
				// After a drag, the release speed becomes the fling speed that Update decays.
				_speed = -speed.y;
			}
		}
		base.Release (position, speed);
	}
	#endregion
	
	public void OnEnable () {
		_speed = 0;
		offsetList = 0;
		_old = null;
		for (int i=0; i<list.Length; ++i) {
			// Click collapses any expanded row, so the list reopens closed and at the top.
			if (list[i].isSmall > 0.5f) list[i].Click ();
		}
	}
	public override void OnDisable () {
		base.OnDisable ();
		clck = -1;
	}
	
	#region InputControllerCommon implementation
	public override void ScrollWheel (float scrollWheel) {
		// Wheel input adds to the same speed that Update decays.
		_speed += scrollWheel * 5;
	}
	#endregion
}
